/*
 * Wraps one ODBC connection as a process-wide singleton and offers helpers that return DataSets,
 * scalars or id lists, or that run statements, all within an optional transaction. openConnection
 * creates the static instance or reuses it, closes and reopens its connection, and creates the one
 * shared OdbcCommand. Most methods reuse that command by clearing its parameters and overwriting
 * its text. beginTransaction takes a one-slot semaphore and starts a transaction, and each call
 * must be matched by exactly one commitTransaction or rollbackTransaction, which release the slot.
 * While the transaction is open, the shared command and each adapter's select command carry it.
 * populateItemsToDb lets each entity fill the shared command and runs it through execCommand, and
 * svs_timestamp rows keep the start and finish marks that sync queries compare against.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Data;
using System.Data.Odbc;

using System.Windows.Forms;
using System.Threading;

using System.Runtime.InteropServices;

/// <summary>
/// Not exposed to COM; every constructor is private by default, so callers reach the single
/// instance only through openConnection or getInstance.
/// </summary>
[ComVisible(false)]
public class CDBInteraction
{
    //singleton object
    static private CDBInteraction instance = null;

    //DB transactions
    private IsolationLevel isolationLevel;

    // DB related.
    OdbcCommandBuilder cmdBuilder;
    OdbcDataAdapter adapter;
    /// <summary>
    /// Current transaction, set by beginTransaction, or by execCommand() after a reconnect;
    /// adapters and the shared command are bound to it so reads see the batch's uncommitted writes.
    /// </summary>
    OdbcTransaction trans;
    OdbcConnection conn;
    /// <summary>
    /// Shared command created in openConnection; nearly every helper overwrites its CommandText and
    /// parameters, so a caller must finish with one result (for example close a reader) before
    /// calling the next helper.
    /// </summary>
    OdbcCommand cmd;

    //launch transaction timeout
    int OdbcTimeout;

    //DB transaction semaphore
    Semaphore dbSemaphore;
    /// <summary>
    /// True only between beginTransaction starting a transaction and the matching commit or
    /// rollback; closeConnection also resets it.
    /// </summary>
    bool isTransactionOpened;


    /// <summary>
    /// creates DB connection
    /// </summary>
    /// <param name="connStr"></param>
    /// <param name="isolLvl"></param>
    CDBInteraction(string connStr, System.Data.IsolationLevel isolLvl)
    {
        // The level is stored for later BeginTransaction calls; the connection object is built
        // here but openConnection is what opens it.
        this.isolationLevel = isolLvl;

        // DB related.
        this.cmdBuilder = null;
        this.adapter = null;
        this.trans = null;

        // DB Connection.
        this.conn = new OdbcConnection(connStr);
        this.cmd = null;

        // Timeout in seconds (300 = five minutes), copied to the shared command in openConnection
        // and to each adapter's select command.
        OdbcTimeout = 300;

        //семафор отвечал бы только за 1 транзакцию
        this.dbSemaphore = new Semaphore(1, 1);
        // The semaphore just created has one slot and a maximum of one: a second beginTransaction
        // blocks until commit or rollback releases it, and a release beyond that maximum throws
        // SemaphoreFullException.
        isTransactionOpened = false;
    }


    /// <summary>
    /// Same state as the constructor above, with IsolationLevel.Unspecified stored for later
    /// transactions.
    /// </summary>
    CDBInteraction(string connStr)
    {
        this.isolationLevel = IsolationLevel.Unspecified;

        // DB related.
        this.cmdBuilder = null;
        this.adapter = null;
        this.trans = null;

        // DB Connection.
        this.conn = new OdbcConnection(connStr);
        this.cmd = null;

        OdbcTimeout = 300;

        //семафор отвечал бы только за 1 транзакцию
        this.dbSemaphore = new Semaphore(1, 1);
        isTransactionOpened = false;
    }

    /// <summary>
    /// Same state but with no connection object, so conn stays null and Unspecified is the stored
    /// isolation level.
    /// </summary>
    CDBInteraction()
    {
        this.isolationLevel = IsolationLevel.Unspecified;

        // DB related.
        this.cmdBuilder = null;
        this.adapter = null;
        this.trans = null;

        // DB Connection.
        this.conn = null;
        this.cmd = null;

        OdbcTimeout = 300;

        //семафор отвечал бы только за 1 транзакцию
        this.dbSemaphore = new Semaphore(1, 1);
        isTransactionOpened = false;
    }

    /// <summary>
    /// Null until beginTransaction runs; after a commit or rollback it still returns the finished
    /// transaction object.
    /// </summary>
    public OdbcTransaction Transaction
    {
        get
        {
            return trans;
        }

    }



    /// <summary>
    /// Exposes the shared command; its text and parameters reflect whichever helper ran last.
    /// </summary>
    public OdbcCommand Command
    {
        get
        {
            return cmd;
        }

    }

    public DataSet getDataSet(string[] tableNames, string[] whereStr)
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        MessageBox.Show("Not implemented");
        return null;
    }

    /// <summary>
    /// Runs any SQL text through a new adapter on the shared connection and returns the first
    /// result set as a DataTable named Response.
    /// </summary>
    public DataSet getDataSet(string sqlString)
    {
        OdbcDataAdapter tableAdapter = null;

        // Local variables.
        DataSet dataSet = null;

        dataSet = new DataSet();
        tableAdapter = new OdbcDataAdapter(sqlString, conn);

        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        // A command on a connection with a pending transaction must carry that transaction in
        // ADO.NET, and binding it also lets the query see rows written earlier in the batch.
        tableAdapter.SelectCommand.Transaction = trans;

        // Whatever source name the driver reports, the rows land in a DataTable named Response,
        // which callers read by that name.
        tableAdapter.TableMappings.Add("Table", "Response");
        tableAdapter.Fill(dataSet, "Response");

        return dataSet;
    }


    /// <summary>
    /// Selects every column of one quoted table; e.g. ("Payment", "QBLoaded = 'N'") becomes SELECT
    /// * FROM "Payment" WHERE QBLoaded = 'N'; while a null whereStr gives SELECT * FROM "Payment";
    /// and the result table takes the table's name.
    /// </summary>
    public DataSet getDataSet(string tableName, string whereStr)
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        dataSet = new DataSet();

        // whereStr is inserted verbatim, so it must be a complete SQL condition without the WHERE
        // keyword.
        whereStr = whereStr == null ? ";" : " WHERE " + whereStr + ";";

        tableAdapter = new OdbcDataAdapter("SELECT * FROM \"" + tableName + "\"" + whereStr, conn);

        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        //добавить название таблиц
        tableAdapter.TableMappings.Add("Table", tableName);
        tableAdapter.Fill(dataSet, tableName);

        return dataSet;
    }


    /// <summary>
    /// Returns receipt lines that match, by line id and item, a line of a PO linked to the same
    /// receipt, where the PO has a vendor, is not deleted, and the PO line is not manually closed
    /// and still has quantity left to receive.
    /// </summary>
    public DataSet getReceiptItemsExistsInPODataSet(string whereStr)
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        dataSet = new DataSet();

        // A non-null whereStr is joined with 'and' after the fixed conditions and before the ORDER
        // BY; sorting by PO QBListID, item order and line id keeps each PO's lines together and in
        // order.
        whereStr = whereStr == null ? " order by PurchaseOrder.QBListID, PurchaseOrderItem.ItemOrder asc, PurchaseOrderItem.LineID;" : " and " + whereStr + " order by PurchaseOrder.QBListID, PurchaseOrderItem.ItemOrder asc, PurchaseOrderItem.LineID;";

        // InventorySite takes the line's own location (LA) and falls back to the receipt header's
        // location (LL); site and bin are filled only for InventoryPart and InventoryAssembly
        // items. ReceivedQty subtracts the handheld-received quantity while the PO has QBLoaded
        // 'N', and the dialect lets the WHERE clause reuse that select alias.
        tableAdapter = new OdbcDataAdapter("SELECT \"InventoryReceiptItem\".Quantity as Quantity, \"InventoryReceiptItem\".UnitOfMeasure as UnitOfMeasure, "
            + "\"InventoryReceiptItem\".UnitOfMeasureSet as UnitOfMeasureSet, "
            + "\"UnitOfMeasureSet\".QBListID as UnitOfMeasureSetQbListId, "
            + "\"InventoryReceiptItem\".InventoryItem as InventoryItem, "
            + "\"InventoryReceiptItem\".Amount as Amount, "
            + "\"InventoryReceiptItem\".SalesTaxCode as SalesTaxCode, "
            + "\"PurchaseOrder\".RefNumber as PurchaseOrderRefNumber, "
            + "\"PurchaseOrder\".QBListID as PurchaseOrderQBListID, "
            + "\"InventoryReceiptItem\".LineID as LineID, "
            + "\"PurchaseOrderItem\".QBLineID as QBLineID, "
            + "\"InventoryReceiptItem\".ItemNumber as ItemNumber, "
            + "if InventoryDetails.ItemType in ('InventoryPart', 'InventoryAssembly') then (case when LA.QBListID is null then LL.QBListID else LA.QBListID end) else null endif as InventorySite, "
            + "if InventoryDetails.ItemType in ('InventoryPart', 'InventoryAssembly') then LB.QBListID else null endif as InventorySiteLocation, "
            + "(if  PurchaseOrder.QBLoaded = 'N' then "
            + "\t\tPurchaseOrderItem.ReceivedQuantity - PurchaseOrderItem.ReceivedQuantityOnHandHeld "
            + "else PurchaseOrderItem.ReceivedQuantity endif) as ReceivedQty "
            + "FROM InventoryReceiptItem join InventoryReceipt on InventoryReceiptItem.InventoryReceipt = InventoryReceipt.ListID join PurchaseOrderItem on InventoryReceiptItem.LineID = PurchaseOrderItem.LineID "
            + "and InventoryReceiptItem.InventoryItem = PurchaseOrderItem.InventoryItem "
            + "join InventoryDetails on InventoryReceiptItem.InventoryItem = InventoryDetails.ListID "
            + "join InventoryReceiptLinkedPurchaseOrder on InventoryReceiptLinkedPurchaseOrder.PurchaseOrder = PurchaseOrderItem.PurchaseOrder and "
            + "InventoryReceiptItem.InventoryReceipt = InventoryReceiptLinkedPurchaseOrder.InventoryReceipt "
            + "join PurchaseOrder on PurchaseOrder.ListId = InventoryReceiptLinkedPurchaseOrder.PurchaseOrder "
            + "join UnitOfMeasureSet on PurchaseOrderItem.UnitOfMeasureSet = UnitOfMeasureSet.ListID and "
            + "PurchaseOrderItem.UnitOfMeasureSet = UnitOfMeasureSet.ListID "
            + "left join Location LA on LA.LocationID = InventoryReceiptItem.LocationID "
            + "left join Bin LB on LB.ListID = InventoryReceiptItem.LocatorID "
            + "left join Location LL on LL.LocationID = InventoryReceipt.LocationID "
            + "WHERE isnull(PurchaseOrder.Vendor, '') <> '' "
            + "and PurchaseOrderItem.Quantity > ReceivedQty "
            + "and PurchaseOrderItem.IsManuallyClosed = 0 "
            + "and PurchaseOrder.IsDeleted = 0 "
            + whereStr, conn);
        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        tableAdapter.TableMappings.Add("Table", "InventoryReceiptItem");
        tableAdapter.Fill(dataSet, "InventoryReceiptItem");

        return dataSet;
    }

    /// <summary>
    /// Returns receipt lines for which no linked PO line with the same line id and item is still
    /// open with quantity left to receive (open meaning neither the line nor the PO is manually
    /// closed). The description is cut to 1000 characters, and site and bin follow the same rules
    /// as the query above.
    /// </summary>
    public DataSet getReceiptItemsNotExistsInPODataSet(string whereStr)
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        dataSet = new DataSet();

        // A non-null whereStr is appended with 'and' after the NOT EXISTS; with no ORDER BY, row
        // order is whatever the database returns.
        whereStr = whereStr == null ? ";" : " and " + whereStr + ";";

        tableAdapter = new OdbcDataAdapter("SELECT \"InventoryReceiptItem\".Quantity as Quantity, "
            + "\"InventoryReceiptItem\".InventoryItem as InventoryItem, "
            + "\"InventoryReceiptItem\".UnitOfMeasure as UnitOfMeasure, "
            + "\"InventoryReceiptItem\".UnitOfMeasureSet as UnitOfMeasureSet, "
            + "\"UnitOfMeasureSet\".QBListID as UnitOfMeasureSetQbListId, "
            + "\"InventoryReceiptItem\".Amount as Amount, "
            + "\"InventoryReceiptItem\".ItemNumber as ItemNumber, "
            + "\"InventoryReceiptItem\".SalesTaxCode as SalesTaxCode, "
            + "\"InventoryReceiptItem\".LineID as LineID, "
            + "Left(\"InventoryReceiptItem\".\"Desc\", 1000) as \"Desc\", "
            + "if InventoryDetails.ItemType in ('InventoryPart', 'InventoryAssembly') then "
            + "(case when LA.QBListID is null then LL.QBListID else LA.QBListID end) else null endif as InventorySite, "
            + "if InventoryDetails.ItemType in ('InventoryPart', 'InventoryAssembly') then LB.QBListID else null endif as InventorySiteLocation "
            + "FROM InventoryReceiptItem "
            + "join InventoryDetails on InventoryReceiptItem.InventoryItem = InventoryDetails.ListID "
            + "join InventoryReceipt on InventoryReceiptItem.InventoryReceipt = InventoryReceipt.ListID "
            + "join UnitOfMeasureSet on InventoryReceiptItem.UnitOfMeasureSet = UnitOfMeasureSet.ListID "
            + "left join Location LA on LA.LocationID = InventoryReceiptItem.LocationID "
            + "left join Bin LB on LB.ListID = InventoryReceiptItem.LocatorID "
            + "left join Location LL on LL.LocationID = InventoryReceipt.LocationID "
            + "WHERE  "
            + "not exists( select \"PurchaseOrderItem\".LineID, "
            + "(if  PurchaseOrder.QBLoaded = 'N' then "
            + "\tPurchaseOrderItem.ReceivedQuantity - PurchaseOrderItem.ReceivedQuantityOnHandHeld "
            + "else PurchaseOrderItem.ReceivedQuantity endif) as ReceivedQty  "
            + "from \"PurchaseOrderItem\", \"InventoryReceiptLinkedPurchaseOrder\", \"PurchaseOrder\" "
            + "where  \"InventoryReceiptItem\".LineID = \"PurchaseOrderItem\".LineID and "
            + "\"PurchaseOrder\".ListId = \"InventoryReceiptLinkedPurchaseOrder\".PurchaseOrder and "
            + "\"InventoryReceiptLinkedPurchaseOrder\".PurchaseOrder = \"PurchaseOrderItem\".PurchaseOrder and "
            + "\"PurchaseOrderItem\".InventoryItem = \"InventoryReceiptItem\".InventoryItem and "
            + "\"InventoryReceiptItem\".InventoryReceipt = \"InventoryReceiptLinkedPurchaseOrder\".InventoryReceipt and "
            + "(\"PurchaseOrderItem\".Quantity > ReceivedQty and "
            + "\"PurchaseOrderItem\".IsManuallyClosed = 0 and "
            + "\"PurchaseOrder\".IsManuallyClosed = 0 )) "
            + whereStr, conn);
        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        tableAdapter.TableMappings.Add("Table", "InventoryReceiptItem");
        tableAdapter.Fill(dataSet, "InventoryReceiptItem");

        return dataSet;
    }

    /// <summary>
    /// For one receipt, lists each linked PO whose vendor differs from the receipt's vendor (NULLs
    /// compared as empty strings) or whose receipt vendor is flagged deleted. The vendors are
    /// outer-joined, so a missing or deleted PO vendor yields a null name rather than dropping the
    /// row.
    /// </summary>
    public DataSet getPurchaseOrdersVendorChanged(string receiptItemsListId)
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        dataSet = new DataSet();

        tableAdapter = new OdbcDataAdapter("SELECT \"PurchaseOrder\".RefNumber as PurchaseOrderRefNumber,"
            + "\"PurchaseOrder\".Vendor as PurchaseOrderVendorID,"
            + "\"InventoryReceipt\".RefNumber as InventoryReceiptRefNumber,"
            + "\"InventoryReceiptVendor\".\"Name\" as InventoryReceiptVendorName,"
            + "\"PurchaseOrderVendor\".\"Name\" as PurchaseOrderVendorName "
            + "FROM\t\"PurchaseOrder\" left outer join \"Vendor\" as PurchaseOrderVendor on \"PurchaseOrder\".Vendor = "
            + "\"PurchaseOrderVendor\".ListID and isnull(PurchaseOrderVendor.IsDeleted, 0) = 0, "
            + "\"InventoryReceipt\" left outer join Vendor as InventoryReceiptVendor on InventoryReceipt.Vendor = InventoryReceiptVendor.ListID, "
            + "\"InventoryReceiptLinkedPurchaseOrder\" "
            + "WHERE \t\"InventoryReceiptLinkedPurchaseOrder\".PurchaseOrder = \"PurchaseOrder\".ListID and "
            + "\"InventoryReceipt\".ListID = \"InventoryReceiptLinkedPurchaseOrder\".InventoryReceipt and "
            + "\"InventoryReceipt\".ListID = :receiptItemsListId and "
            + "(isnull(\"InventoryReceipt\".Vendor, '') <> isnull(\"PurchaseOrder\".Vendor, '') or isnull(InventoryReceiptVendor.IsDeleted, 0) = 1);", conn);

        // A null id is sent as an empty string, so the parameter always has a value.
        tableAdapter.SelectCommand.Parameters.Add(new OdbcParameter("receiptItemsListId", receiptItemsListId ?? string.Empty));
        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        tableAdapter.TableMappings.Add("Table", "InventoryReceipt");
        tableAdapter.Fill(dataSet, "InventoryReceipt");

        return dataSet;
    }

    /// <summary>
    /// Builds the upload queue: adjustments with QBLoaded 'P' plus, unless only adjustments are
    /// requested, receipts with QBLoaded 'N', each tagged 'Adj' or 'Rcpt' in trans_type.
    /// </summary>
    public DataSet getUploadTransactionsOrder(bool getOnlyInventoryAdjustments)
    {
        string sqlStr = null;
        OdbcDataAdapter tableAdapter = null;

        // Local variables.
        DataSet dataSet = null;

        sqlStr = null;
        tableAdapter = null;

        dataSet = new DataSet();

        sqlStr = "SELECT \"InventoryAdjustment\".TimeCreated as TimeCreated, \"InventoryAdjustment\".\"ListID\" as ListID, 'Adj' " +
                    "as \"trans_type\" FROM \"InventoryAdjustment\" " +
                    "WHERE \"InventoryAdjustment\".QBLoaded = 'P' ";

        if (!getOnlyInventoryAdjustments)
        {
            sqlStr += "Union SELECT \"InventoryReceipt\".TimeCreated as TimeCreated, \"InventoryReceipt\".\"ListID\" as ListID, 'Rcpt' " +
                    "as \"trans_type\" FROM \"InventoryReceipt\" " +
                    "WHERE \"InventoryReceipt\".QBLoaded = 'N' ";
        }

        // The ORDER BY applies to the whole UNION, so adjustments and receipts interleave oldest
        // first by TimeCreated; trans_type differs between the two parts, so UNION merges no row
        // across them.
        sqlStr += "ORDER by TimeCreated asc;";

        tableAdapter = new OdbcDataAdapter(sqlStr, conn);
        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        tableAdapter.TableMappings.Add("Table", "TransactionsOrder");
        tableAdapter.Fill(dataSet, "TransactionsOrder");

        return dataSet;
    }

    /// <summary>
    /// Reads one Config value by name; returns null when no row matches, when the value is NULL or
    /// not a string, or on any error, which is logged after a copy of the query with the name
    /// inlined.
    /// </summary>
    public string getConfigPoint(string configName)
    {
        String res = null;

        try
        {
            // Clearing first removes the parameters left on the shared command by the previous
            // helper.
            this.cmd.Parameters.Clear();
            this.cmd.CommandText  = "select \"Value\" from \"Config\" where \"Name\" = :configName";
            this.cmd.Parameters.Add(new OdbcParameter("configName", configName ?? string.Empty));

            this.cmd.Prepare();

            // The as-cast turns DBNull or a non-string value into null instead of throwing.
            res = this.cmd.ExecuteScalar() as String;
        }
        catch(Exception e)
        {
            CQBHandler.getInstance().logException(new Exception("select \"Value\" from \"Config\" where \"Name\" = '" + configName + "'"));
            CQBHandler.getInstance().logException(e);

            res = null;
        }

        return res;
    }

    /// <summary>
    /// Lists payments not yet loaded (QBLoaded 'N') with the customer's QBListID; the inner join on
    /// Customer leaves out payments whose customer row is missing.
    /// </summary>
    public DataSet getPayment()
    {
        // Local variables.
        DataSet dataSet = null;
        OdbcDataAdapter tableAdapter = null;

        dataSet = new DataSet();

        tableAdapter = new OdbcDataAdapter("SELECT Payment.ListID as ListID, Customer.QBListID as CustomerQBListID, "
            + "Payment.ARAccount as ARAccount, Payment.PaymentDate as PaymentDate, Payment.RefNumber as RefNumber, "
            + "Payment.TotalAmount as TotalAmount, Payment.\"PaymentMethod\" as \"PaymentMethod\", Payment.\"Memo\" as \"Memo\", "
            + "Payment.DepositToAccount as DepositToAccount "
            + "FROM \"Customer\", \"Payment\" "
            + "WHERE Customer.ListId = Payment.Customer and Payment.QBLoaded = 'N' ;"
            , conn);

        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        tableAdapter.TableMappings.Add("Table", "PaymentInfo");
        tableAdapter.Fill(dataSet, "PaymentInfo");

        return dataSet;
    }

    /// <summary>
    /// Same columns as getPayment() but without the QBLoaded filter; a null listId returns every
    /// payment that has a customer, otherwise only that payment.
    /// </summary>
    public DataSet getPayment(string listId)
    {
        string sqlStr = null;
        OdbcDataAdapter tableAdapter = null;

        // Local variables.
        DataSet dataSet = null;

        sqlStr = null;
        tableAdapter = null;

        dataSet = new DataSet();

        sqlStr = listId == null ? "WHERE Customer.ListId = Payment.Customer ;" :
            " WHERE Customer.ListId = Payment.Customer and Payment.ListID = :listId ;";

        tableAdapter = new OdbcDataAdapter("SELECT Payment.ListID as ListID, Customer.QBListID as CustomerQBListID, "
            + "Payment.ARAccount as ARAccount, Payment.PaymentDate as PaymentDate, Payment.RefNumber as RefNumber, "
            + "Payment.TotalAmount as TotalAmount, Payment.\"PaymentMethod\" as \"PaymentMethod\", Payment.\"Memo\" as \"Memo\", "
            + "Payment.DepositToAccount as DepositToAccount "
            + "FROM \"Customer\", \"Payment\" " + sqlStr, conn);

        // The parameter is added only when the SQL contains the :listId placeholder, so the number
        // of placeholders and parameters always matches.
        if (listId != null)
        {
            tableAdapter.SelectCommand.Parameters.Add(new OdbcParameter("listId", listId));
        }

        tableAdapter.SelectCommand.CommandTimeout = this.OdbcTimeout;

        tableAdapter.SelectCommand.Transaction = trans;

        //добавить название таблиц
        tableAdapter.TableMappings.Add("Table", "PaymentInfo");
        tableAdapter.Fill(dataSet, "PaymentInfo");

        return dataSet;
    }



    /// <summary>
    /// creates and load DB connection instance 
    /// </summary>
    /// <param name="connStr"></param>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public static CDBInteraction openConnection(string connStr, IsolationLevel lvl)
    {
        // Initialize variables.
        Exception exc = null;

        // Returns the singleton opened on connStr, or null after reporting the error through
        // Module1.ds. An existing instance is closed first (committing a pending transaction) and
        // reopened with the new string, but lvl takes effect only when the instance is first
        // built.
        try
        {
            // Check whether the instance is created yet.
            if (instance == null)
            {
                instance = new CDBInteraction(connStr, lvl);
            }
            else
            {
                closeConnection();
            }

            // Check whether the connection is open yet.
            if ((instance.conn.State == ConnectionState.Closed) || (instance.conn.State == ConnectionState.Broken))
            {
                // ConnectionString may only be changed while the connection is not open, which is
                // why this runs inside the state check.
                instance.conn.ConnectionString = connStr;
                instance.conn.Open();
                // A fresh shared command is created on each open, because closeConnection disposed
                // the previous one.
                instance.cmd = instance.conn.CreateCommand();

                // сделать таймаут
                instance.cmd.CommandTimeout = instance.OdbcTimeout;
            }
        }
        catch (Exception e)
        {
            exc = e;
            Module1.ds(e);

            // Dropping the singleton makes the next openConnection build a new instance; until
            // then getInstance returns null.
            instance = null;
        }

        return instance;
    }

    //получить DB instance
    public static CDBInteraction getInstance()
    {
        return instance;
    }

    //закрыть DB coonection
    public static void closeConnection()
    {
        // Closes the singleton's connection but keeps the instance: it disposes the shared
        // command, commits a still-pending transaction, closes the connection and clears the open
        // flag. Any exception ends the sequence silently, so the steps after it are skipped.
        if (instance == null)
            return;

        try
        {
            // Release command.
            if (instance.cmd != null)
            {
                // The empty using statement disposes the command at once; the field keeps the
                // disposed object until openConnection replaces it.
                using (instance.cmd) ;
            }

            // A transaction's Connection becomes null once it is committed or rolled back, so only
            // a transaction still pending is committed here.
            if (instance.trans != null && instance.trans.Connection != null)
                instance.trans.Commit();

            if (instance.conn != null)
                instance.conn.Close();

            instance.isTransactionOpened = false;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// выполнить произвольный SQL-запрос, не возвращающий вторичных данных
    /// </summary>
    /// <param name="sqlCommand"></param>
    /// <returns></returns>
    public bool execSqlCommand(string sqlCommand)
    {
        // Runs a non-query statement on the shared command within the current transaction; on
        // failure it reports the statement text through Module1.ds, logs the exception and returns
        // false.
        Exception ex = null;

        try
        {
            cmd.Parameters.Clear();
            cmd.CommandText = sqlCommand;
            cmd.Connection = conn;
            cmd.Transaction = trans;

            cmd.Prepare();
            cmd.ExecuteNonQuery();

            return true;
        }
        catch (Exception e)
        {
            ex = e;
            Module1.ds(new Exception(sqlCommand));
            CQBHandler.getInstance().logException(ex);

            return false;
        }
    }

    /// <summary>
    /// Like execSqlCommand but returns the first column of the first row: null when there is no row
    /// or after an error reported through Module1.ds, and DBNull.Value when that column is NULL.
    /// </summary>
    public object execScalar(string sqlCommand)
    {
        Exception ex = null;

        try
        {
            cmd.Parameters.Clear();
            cmd.CommandText = sqlCommand;
            cmd.Connection = conn;
            cmd.Transaction = trans;

            cmd.Prepare();
            return cmd.ExecuteScalar();
        }
        catch (Exception e)
        {
            ex = e;
            Module1.ds(ex);

            return null;
        }
    }



    /// <summary>
    /// Executes whatever the shared command already holds, as filled by prepareCommand in
    /// populateItemsToDb; its text and parameters are not changed here.
    /// </summary>
    public bool execCommand()
    {
        Exception exc = null;

        try
        {
            if (this.cmd == null) 
                return false;

            // After a dropped connection it reopens and starts a new transaction at the old
            // transaction's isolation level; reading trans.IsolationLevel needs an earlier
            // beginTransaction.
            if (conn.State == ConnectionState.Closed || conn.State == ConnectionState.Broken)
            {
                conn.Open();
                trans = conn.BeginTransaction(trans.IsolationLevel);
            }

            this.cmd.Prepare();
            this.cmd.ExecuteNonQuery();
            return true;
        }
        catch (Exception e)
        {
            exc = e;
            // The command text is reported before the exception is logged, so the failing
            // statement appears next to the error.
            Module1.ds(new Exception(cmd.CommandText));
            CQBHandler.getInstance().logException(exc);
            return false;
        }
    }

    /// <summary>
    /// выполнить произвольный SQL-запрос
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    public bool execCommand(OdbcCommand cmd)
    {
        // Runs another command's text and parameters on the shared command and the current
        // transaction. The parameters are moved rather than copied, because an OdbcParameter can
        // belong to only one parameter collection at a time; the source command is left with none.
        Exception exc = null;
        OdbcParameter[] param = null;

        try
        {
            if (cmd == null)
                return false;

            // Clearing first drops parameters from the previous call before the moved ones are
            // added.
            this.cmd.Parameters.Clear();
            param = new OdbcParameter[cmd.Parameters.Count];
            cmd.Parameters.CopyTo(param, 0);
            cmd.Parameters.Clear();

            this.cmd.Parameters.AddRange(param);
            this.cmd.CommandText = cmd.CommandText;
            this.cmd.Connection = conn;
            this.cmd.Transaction = trans;

            this.cmd.Prepare();
            this.cmd.ExecuteNonQuery();
            return true;
        }
        catch (Exception e)
        {
            exc = e;
            CQBHandler.getInstance().logException(exc);
            return false;
        }
    }

    /// <summary>
    /// Blocks with no timeout until the single semaphore slot is free, opens the connection if it
    /// is closed, and starts a transaction at the stored level on the shared command. The semaphore
    /// does not track its owner, so a second call from the same thread before commit or rollback
    /// waits forever.
    /// </summary>
    public void beginTransaction()
    {
        //семафор позволяет монопольно использовать батч представляющий 1 транзакцию
        dbSemaphore.WaitOne(-1, false);

        if (!isTransactionOpened)
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            trans = conn.BeginTransaction(isolationLevel);

            cmd.Connection = conn;
            cmd.Transaction = trans;

            isTransactionOpened = true;
        }
    }



    /// <summary>
    /// Rolls back only if a transaction is open but always releases the slot, so it must run
    /// exactly once per beginTransaction; a release with the slot already free throws
    /// SemaphoreFullException.
    /// </summary>
    public void rollbackTransaction()
    {
        if (isTransactionOpened)
        {
            trans.Rollback();
            isTransactionOpened = false;
        }

        dbSemaphore.Release(1);
    }

    /// <summary>
    /// Commits only if a transaction is open and always releases the slot; the committed object
    /// stays in trans with a null Connection, which lets closeConnection skip committing it again.
    /// </summary>
    public void commitTransaction()
    {
        if (isTransactionOpened)
        {
            trans.Commit();
            isTransactionOpened = false;
        }

        dbSemaphore.Release(1);
    }




    /// <summary>
    /// заполняет базу данных, заполненную DicObject-ами
    /// </summary>
    /// <param name="itemsInfo"></param>
    /// <returns></returns>
    public bool populateItemsToDb(ArrayList itemsInfo)
    {
        // Local variables.
        DataEntities.CDataEntity item = null;
        CQBHandler qbHandler = null;

        // Writes entities in list order: for each one it advances the progress bar, logs its text,
        // lets it fill the shared command, then runs the command with execCommand. A null list
        // gives false and an empty list gives true; entries that are not CDataEntity are skipped.
        if (null == itemsInfo)
            return false;

        if (0 == itemsInfo.Count)
            return true;

        qbHandler = CQBHandler.getInstance();
        item = null;

        for (int i = 0; i < itemsInfo.Count; i++)
        {
            qbHandler.stepProgressBar();

            //item - объект БД.

            item = itemsInfo[i] as DataEntities.CDataEntity;
            if (null == item)
                continue;

            if (!string.IsNullOrEmpty(item.ToString()))
            {
                qbHandler.logMessage("Downloading " + (item.ToString()), EventLogger.SeverityStatus.kMessageInformational);
            }



            // Short-circuit: when prepareCommand returns null, execCommand is not called. The
            // first failure stops the loop with false, and rows written before it stay in whatever
            // transaction the caller opened.
            if ((null == item.prepareCommand(cmd)) || (!execCommand()))
            {

                string error = "Error on SQL prepare or exec command: " + cmd.CommandText;
                qbHandler.logMessage(error, EventLogger.SeverityStatus.kMessageError);

                return false;
            }
        }

        //15.06.2012 почистить память
        System.GC.Collect();

        // The full garbage collection just above runs only after a batch that completed without
        // failure.
        return true;
    }

    //заполняет базу данных, заполненную DicObject-ами
    public bool populateItemsToDb(DataEntities.CDataEntity[] itemsInfo)
    {
        // Local variables.
        DataEntities.CDataEntity item = null;
        CQBHandler qbHandler = null;

        // Same flow as the ArrayList overload for a typed array; only null elements are skipped.
        if (null == itemsInfo)
            return false;

        if (0 == itemsInfo.Length)
            return true;

        qbHandler = CQBHandler.getInstance();
        item = null;

        for (int i = 0; i < itemsInfo.LongLength; i++)
        {
            qbHandler.stepProgressBar();

            item = itemsInfo[i];
            if (null == item)
                continue;

            if (!string.IsNullOrEmpty(item.ToString()))
            {
                qbHandler.logMessage("Downloading " + (item.ToString()), EventLogger.SeverityStatus.kMessageInformational);
            }

            // Prepare Insert command.
            if ((null == item.prepareCommand(cmd)) || (!execCommand()))
            {
                string error = "Error on SQL prepare or exec command: " + cmd.CommandText;
                qbHandler.logMessage(error, EventLogger.SeverityStatus.kMessageError);
                return false;
            }
        }

        //15.06.2012 почистить память
        System.GC.Collect();

        return true;
    }

    //проверка наличия в БД позиций товара с соответсвтующим идентификатором
    public bool checkInventoryItem(string itemId)
    {
        // True when an InventoryDetails row with that ListID exists and its ItemType is not
        // 'NotSupported'; a null or empty id returns false without a query. A row with a NULL Name
        // comes back as DBNull, which still counts as found.
        object dbValue = null;

        if (string.IsNullOrEmpty(itemId))
            return false;

        cmd.Parameters.Clear();
        cmd.CommandText = "select first \"Name\" from \"InventoryDetails\" where \"ListID\" = :itemId" +
                " and \"ItemType\" <> 'NotSupported' order by \"ListID\";";
        cmd.Parameters.Add(new OdbcParameter("itemId", itemId));
        // Only the connection is set, so the query runs with whatever transaction the shared
        // command already carries.
        cmd.Connection = conn;


        this.cmd.Prepare();
        dbValue = this.cmd.ExecuteScalar();

        return dbValue != null ? true : false;
    }



    //проверка наличия в БД Sales Tax по идентификатору
    public bool checkItemSalesTax(string itemId)
    {
        // True when an ItemSalesTax row with that ListID exists; the shared command keeps its
        // current connection and transaction.
        object dbValue = null;

        if (string.IsNullOrEmpty(itemId))
            return false;

        cmd.Parameters.Clear();
        cmd.CommandText = "select first \"Name\" from \"ItemSalesTax\" where \"ListID\" = :itemId order by \"ListID\";";
        cmd.Parameters.Add(new OdbcParameter("itemId", itemId));
        this.cmd.Prepare();
        dbValue = this.cmd.ExecuteScalar();

        return dbValue != null ? true : false;
    }

    //проверка наличия в БД Unit Of Measure для позиции товара
    // проверка
    public bool checkUnitOfMeasure(string listId, string unitOfMeasureSet)
    {
        // True only when the item's UnitOfMeasureSet equals the given set id; an empty argument
        // returns false without a query.
        object dbValue = null;

        if (string.IsNullOrEmpty(listId) || string.IsNullOrEmpty(unitOfMeasureSet))
            return false;

        cmd.Parameters.Clear();
        cmd.CommandText = "Select ListID from InventoryDetails where ListID = :listId AND UnitOfMeasureSet = :unitOfMeasureSet;";
        cmd.Parameters.Add(new OdbcParameter("listId", listId));
        cmd.Parameters.Add(new OdbcParameter("unitOfMeasureSet", unitOfMeasureSet));
        this.cmd.Prepare();
        dbValue = this.cmd.ExecuteScalar();

        return dbValue != null ? true : false;
    }

    // Метод выявляет UoM и UoMSet (идентификатор UoM и ид. UoM set)
    public ArrayList getMissedUnitOfMeasureSets()
    {
        // Local variables.
        OdbcDataReader dataReader = null;
        // Collects distinct unit-of-measure set ids used by InventoryDetails that have no
        // UnitOfMeasureSet row, which the left join shows as a null ListID. The reader is closed
        // before returning so the shared command can run again.
        string unitOfMeasureSet = null;
        ArrayList unitsSetInfo = null;

        //выборка
        unitsSetInfo = new ArrayList();
        unitOfMeasureSet = null;

        cmd.Parameters.Clear();
        //выбор всех единиц измерений из инвентори
        cmd.CommandText = "SELECT distinct InventoryDetails.UnitOfMeasureSet, UnitOfMeasureSet.ListID as UnitOfMeasureSetID " +
            "from InventoryDetails left outer join UnitOfMeasureSet on InventoryDetails.UnitOfMeasureSet = UnitOfMeasureSet.ListID " +
            "where UnitOfMeasureSetID is null ;";
        cmd.Connection = conn;
        cmd.Transaction = trans;



        // Execute command.
        this.cmd.Prepare();
        dataReader = this.cmd.ExecuteReader();

        // Check whether
        while (dataReader.Read())
        {
            // The as-cast yields null for DBNull, so null and empty ids are skipped.
            unitOfMeasureSet = dataReader[0] as string;
            if (!string.IsNullOrEmpty(unitOfMeasureSet))
            {
                unitsSetInfo.Add(unitOfMeasureSet);
            }
        }
        dataReader.Close();

        return unitsSetInfo;
    }

    // Метод возвращает сумму ставок налога по идентификаторам  (TaxIDs) в массиве ArrayList
    //идентификаторы сведены в ArrayList
    //данные, сведенные в querry подаются сюда
    //по сути - список складывается в querry получить сумму значений
    public double calculateTaxRateForTaxGroup(ArrayList taxIDs)
    {
        // Local variables.
        int i = 0;
        // Starts the IN list with an empty literal so that an empty list still gives valid syntax;
        // e.g. three ids produce IN ( '', :taxId0, :taxId1, :taxId2 ), and the parameters are
        // added in the same order as the placeholders.
        string taxIDString = "''";
        for (i = 0; i < taxIDs.Count; i++)
        {
            taxIDString += ", :taxId" + i;
        }
        object taxRate = null;

        //выбираем из базы все значения ставок налога из полученных ид. налогов
        cmd.CommandText = "SELECT sum(ItemSalesTax.TaxRate) from ItemSalesTax where ListID in ( " + taxIDString + " ) ;";

        // Execute command.
        cmd.Parameters.Clear();
        for (i = 0; i < taxIDs.Count; i++)
        {
            cmd.Parameters.Add(new OdbcParameter("taxId" + i, taxIDs[i].ToString()));
        }
        this.cmd.Connection = conn;
        this.cmd.Transaction = trans;
        this.cmd.Prepare();
        taxRate = cmd.ExecuteScalar();

        return Convert.ToDouble(taxRate);
    }

    //выбор типа кредитной карты
    public string getCreditCardType(string id)
    {
        // Local variables.
        object creditCardType = null;

        // Query to get Credit Card Type.
        cmd.CommandText = "SELECT isnull(CreditCardType,'') " +
            " from CreditCard " +
            " where ListID = :id ;";

        // Execute command.
        cmd.Parameters.Clear();
        // isnull maps a NULL type to an empty string; an unknown id returns no row, so the method
        // returns null in that case.
        cmd.Parameters.Add(new OdbcParameter("id", id));
        cmd.Connection = conn;
        cmd.Transaction = trans;
        this.cmd.Prepare();
        creditCardType = this.cmd.ExecuteScalar();

        // Check
        return creditCardType as string;
    }

    //выборка едениц измерен
    public ArrayList getMissedUnitOfMeasureSetsFromTransaction(string transactionNameInDB)
    {
        // Local variables.
        OdbcDataReader dataReader = null;
        // transactionNameInDB names a header table whose line table is that name plus 'Item' and
        // whose lines point back through a column of the same name; e.g. 'InventoryReceipt' joins
        // InventoryReceiptItem to InventoryReceipt on tr.ListID = trItem.InventoryReceipt. It
        // returns the QBListIDs of unit sets used by lines with no matching InventoryPricing row,
        // only for headers synced after the qb_download 'start' mark that setRequestTimestamp
        // writes.
        string unitOfMeasureSet = null;
        ArrayList unitsSetInfo = null;

        //инициализация исходных данных
        unitsSetInfo = new ArrayList();
        unitOfMeasureSet = null;

        //выбор единиц измерения связанных с транзакцией
        //со всех талиц
        cmd.Parameters.Clear();
        cmd.CommandText = "SELECT distinct UnitOfMeasureSet.QBListID, InventoryPricing.UnitOfMeasureSet as UnitOfMeasureSetID " +
            "from " + transactionNameInDB + "Item trItem " +
            "inner join " + transactionNameInDB + " tr on tr.ListID = trItem." + transactionNameInDB +
            " inner join UnitOfMeasureSet on UnitOfMeasureSet.ListID = trItem.UnitOfMeasureSet " +
            "left outer join InventoryPricing on " +
            "InventoryPricing.InventoryItem = trItem.InventoryItem and " +
            "InventoryPricing.UnitOfMeasure = trItem.UnitOfMeasure and " +
            "InventoryPricing.UnitOfMeasureSet = trItem.UnitOfMeasureSet and " +
            "InventoryPricing.ConversionRatio = trItem.ConversionRatio " +
            "inner join svs_timestamp stmp on stmp.\"action\" = 'qb_download' and " +
            " stmp_type = 'start' " +
            "where UnitOfMeasureSetID is null " +
            "and tr.sync_date > stmp.stmp_value;";

        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        dataReader = this.cmd.ExecuteReader();

        // собрать полученные данные и свести в список единиц измерения
        while (dataReader.Read())
        {
            unitOfMeasureSet = dataReader[0] as string;
            if (!string.IsNullOrEmpty(unitOfMeasureSet))
            {
                unitsSetInfo.Add(unitOfMeasureSet);
            }
        }
        dataReader.Close();

        return unitsSetInfo;
    }

    //создать список идентификаторов
    public ArrayList getIdsList(string sqlString)
    {
        // Local variables.
        OdbcDataReader dataReader = null;
        // Runs any SQL text and collects the first column of each row as a string; NULL, empty and
        // non-string values are skipped, and duplicates are kept.
        string id = null;
        ArrayList idsInfo = null;

        idsInfo = new ArrayList();
        id = null;

        //выборка по данному запросу
        cmd.Parameters.Clear();
        cmd.CommandText = sqlString;
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        dataReader = this.cmd.ExecuteReader();

        //собрать в Id,набор строк
        while (dataReader.Read())
        {
            id = dataReader[0] as string;
            if (!string.IsNullOrEmpty(id))
            {
                idsInfo.Add(id);
            }
        }
        dataReader.Close();

        return idsInfo;
    }

    public string checkUnitOfMeasureForInventoryItem(string itemListID, string unitOfMeasureSet, string unitOfMeasure)
    {
        // Returns the given unit, or the item's base unit when the given unit is not found in the
        // given set as the item's own set. e.g. for an item with set S1, arguments (S1, U9) where
        // U9 is not in S1 and U1 is S1's base unit return U1. If no item row or no base unit
        // exists, the argument comes back unchanged.
        OdbcDataReader dataReader = null;

        cmd.CommandText = "SELECT InventoryDetails.UnitOfMeasureSet, " +
            "umsi1.UnitOfMeasure as UsedUnit, umsi2.UnitOfMeasure as BaseUnit " +
            "from (InventoryDetails left outer join UnitOfMeasureSetItem umsi1 on " +
            "InventoryDetails.UnitOfMeasureSet = umsi1.UnitOfMeasureSet and umsi1.UnitOfMeasureSet = :UoMSetListId " +
            "and umsi1.UnitOfMeasure = :UoMListId )" +
            "left outer join UnitOfMeasureSetItem umsi2 on " +
            "InventoryDetails.UnitOfMeasureSet = umsi2.UnitOfMeasureSet and umsi2.BaseUnit = 1 " +
            "where InventoryDetails.ListID = :ItemListId ;";

        cmd.Parameters.Clear();
        cmd.Parameters.Add(new OdbcParameter("UoMSetListId", unitOfMeasureSet));
        cmd.Parameters.Add(new OdbcParameter("UoMListId", unitOfMeasure));
        cmd.Parameters.Add(new OdbcParameter("ItemListId", itemListID));
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        dataReader = this.cmd.ExecuteReader();

        if (dataReader.Read())
        {
            if (string.IsNullOrEmpty(dataReader[1] as string) && !dataReader.IsDBNull(2))
            {
                unitOfMeasure = dataReader.GetString(2);
            }
        }
        dataReader.Close();

        return unitOfMeasure;
    }

    //вытащить имя единицы измерения по ее идентификатору
    public string getUnitNameByID(string unitOfMeasure)
    {
        // Returns the unit's name, or null when no unit has that ListID or the name is NULL.
        object unitOfMeasureName = null;

        cmd.CommandText = "SELECT UnitOfMeasure.\"Name\" " +
            "from UnitOfMeasure " +
            "where ListID = :UoMListId ;";

        cmd.Parameters.Clear();
        cmd.Parameters.Add(new OdbcParameter("UoMListId", unitOfMeasure));
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        unitOfMeasureName = cmd.ExecuteScalar();

        return unitOfMeasureName as string;
    }

    // Метод получает список листов-файлов
    // на основе полученного идентификатора прихода позиций
    //получить информацию о нахождении позиций в заказах на поставку
    public string getPurchaseOrdersByItemReceipt(string itemReceiptId)
    {
        // Reads only the first linked PO row, so the result names at most one PO: "P.O. #" plus
        // its number, "PO with no reference number", or an empty string when none is linked. With
        // no ORDER BY, which PO comes first is up to the database.
        string returnString = "";
        string poRefNumber = null;
        OdbcDataReader dataReader = null;

        //считать Ид. складских операций связанных с P.O.C.
        cmd.CommandText = "SELECT \"PurchaseOrder\".RefNumber as PurchaseOrderRefNumber "
            + "FROM \"PurchaseOrder\", \"InventoryReceiptLinkedPurchaseOrder\" "
            + "WHERE \"PurchaseOrder\".ListId = \"InventoryReceiptLinkedPurchaseOrder\".PurchaseOrder and "
            + " \"InventoryReceiptLinkedPurchaseOrder\".InventoryReceipt = :itemReceiptId ;";
        cmd.Parameters.Clear();
        cmd.Parameters.Add(new OdbcParameter("itemReceiptId", itemReceiptId));
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        dataReader = this.cmd.ExecuteReader();

        //собрать в строку
        if (dataReader.Read())
        {
            poRefNumber = dataReader[0] as string;
            if (string.IsNullOrEmpty(poRefNumber))
            {
                returnString += ", PO with no reference number";
            }
            else
            {
                returnString += ", P.O. #" + poRefNumber;
            }
        }
        dataReader.Close();

        // Each piece is built with a leading ", ", and removing the first two characters drops it;
        // e.g. ", P.O. #17" becomes "P.O. #17".
        if (returnString.Length > 2)
        {
            returnString = returnString.Remove(0, 2);
        }

        return returnString;
    }




    //обновление БД независимо обо всех таблиц
    public bool updateDataSet(DataSet dataSet)
    {
        // Pushes changed rows of dataSet through the adapter field and writes its first table
        // mapping to the console; it returns false when no row was affected or on an exception,
        // which is logged.
        Exception ex = null;
        try
        {
            Console.WriteLine(adapter.TableMappings[0]);

            if (adapter.Update(dataSet) == 0)
            {
                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            ex = e;
            CQBHandler.getInstance().logException(ex);
            return false;
        }
    }

    /// <summary>
    /// Returns the "finish" mark of the last completed request of this type (the time the next
    /// request loads changes from), or DateTime.MinValue when there is none.
    /// </summary>
    public DateTime getRequestTimestamp(string requestType)
    {
        // The action key is "qb_" plus requestType, the same form setRequestTimestamp writes; the
        // ? marker is bound by the single parameter, and a NULL stored value is treated like a
        // missing row.
        object value = null;

        cmd.Parameters.Clear();
        cmd.CommandText = "select stmp_value from svs_timestamp where action = ? and stmp_type = 'finish'";
        cmd.Parameters.Add(new OdbcParameter("action", "qb_" + requestType));
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        value = this.cmd.ExecuteScalar();
        if ((value == null) || (value is DBNull))
        {
            return DateTime.MinValue;
        }

        return Convert.ToDateTime(value);
    }

    public bool setRequestTimestamp(string requestType, string markType, DateTime timestamp)
    {
        // Accepts only the marks "start" and "finish" and six request types; anything else returns
        // false without touching the database.
        if ((markType != "start") && (markType != "finish"))
            return false;
        if ((requestType != "upload") && (requestType != "download") &&
            (requestType != "units") && (requestType != "priceLevels") &&
            (requestType != "recovery") && (requestType != "site"))
        {
            return false;
        }

        cmd.Parameters.Clear();
        // The values are inlined rather than bound, with the time as yyyy-MM-dd HH:mm:ss:fff (a
        // colon before the milliseconds); 'on existing update' makes the insert replace an
        // existing row with the same primary key instead of failing.
        cmd.CommandText = "Insert into svs_timestamp (stmp_value, action, stmp_type) " +
            "\t\t\t\t\t\ton existing update\t\t\t\t\t\tvalues('" + timestamp.ToString("yyyy-MM-dd HH:mm:ss:fff") + "'," +
            "\t\t\t\t\t\t\t\t\t\t\t\t  'qb_" + requestType + "'," +
            "\t\t\t\t\t\t\t\t\t\t\t\t  '" + markType + "');";
        cmd.Connection = conn;
        cmd.Transaction = trans;

        this.cmd.Prepare();
        // Any affected-row count other than one is reported as false.
        if (this.cmd.ExecuteNonQuery() != 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// фиксирует время обработки запроса
    /// </summary>
    /// <param name="requestType"></param>
    /// <param name="markType"></param>
    /// <returns></returns>
    public bool setRequestTimestamp(string requestType, string markType)
    {
        // DateTime.Now is local time, so the stored marks are in the machine's local time zone.
        DateTime now = DateTime.Now;
        return setRequestTimestamp(requestType, markType, now);
    }
}
