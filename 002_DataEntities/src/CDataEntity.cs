/*
 * Defines entity classes that each derive from CDataEntity and tie one database table to that
 * class through the name passed to the base constructor. Constructors set the fields to defaults
 * and store the source identifier. Their overloads take the operation as a string, as a QBFC12
 * list-event enum, or not at all. Some classes override prepareDeleteCmd or prepareUpdateCmd.
 * These refill a command supplied by the caller with SQL and parameters, using dbUserName,
 * tableName and timeModified from CDataEntity. Each such override returns null when it is given no
 * command.
 */
using System;
using System.Data.Odbc;
using DataEntities;
#pragma warning disable 612

/// <summary>
/// Record of the SalesTaxCode table. ComVisible(false) keeps this type hidden from COM, even when
/// the assembly as a whole is COM-visible.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CSalesTaxCode : CDataEntity
{
    public string listId;
    public DateTime timeCreated;
    public string name;
    public Boolean isActive;
    public Boolean isTaxable;
    public string desc;
    public Boolean isDeleted;
    public string itemPurchaseTax;
    public string itemSalesTax;

    /// <summary>
    /// Holds the source-side list identifier given at construction. prepareDeleteCmd matches this
    /// value against the QBListID column; the public listId plays no part in that statement.
    /// </summary>
    private string qbListId;

    /// <summary>
    /// Takes the operation as text. The QBFC12 overload below has the same body and differs only in
    /// the operation type it passes to CDataEntity.
    /// </summary>
    public CSalesTaxCode(string qbListId, string oper) : base("SalesTaxCode", oper)
    {
        listId = null;
        // Defaults to the local clock at the moment the object is built, not to any value read
        // from the database.
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        isTaxable = false;
        desc = null;
        isDeleted = false;
        itemPurchaseTax = null;
        itemSalesTax = null;

        this.qbListId = qbListId;
    }

    public CSalesTaxCode(string qbListId, Interop.QBFC12.ENListEventOperation oper) : base("SalesTaxCode", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        isTaxable = false;
        desc = null;
        isDeleted = false;
        itemPurchaseTax = null;
        itemSalesTax = null;

        this.qbListId = qbListId;
    }

    /// <summary>
    /// For instances built without a source record: qbListId stays null and the base constructor
    /// receives only the table name, with no operation.
    /// </summary>
    public CSalesTaxCode() : base("SalesTaxCode")
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        isTaxable = false;
        desc = null;
        isDeleted = false;
        itemPurchaseTax = null;
        itemSalesTax = null;

        qbListId = null;
    }

    public override string ToString()
    {
        // Returns null rather than placeholder text when name is unset, so a caller that formats
        // this value must handle null.
        return ((name != null) ? "sales tax code " + name : null);
    }

    private string QBListID {
        get { return qbListId; }
    }
    
    /// <summary>
    /// Soft delete: instead of removing the row, the statement clears IsActive and sets IsDeleted
    /// on the row whose QBListID equals qbListId. The row itself stays in the table.
    /// </summary>
    protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
    {
        // A missing command yields null instead of an exception, and the caller must treat null as
        // "nothing to run".
        if(cmdToUse == null)
        {
            return null;
        }

        // Clears any parameters left from an earlier statement in case the same command object is
        // passed in again. Without this, old parameters would stay bound beside the new one.
        cmdToUse.Parameters.Clear();
        // The schema name is dbUserName from the base class, in quotes. Only qbListId is bound as
        // a parameter; the schema name is placed directly into the SQL text.
        cmdToUse.CommandText = "UPDATE \"" + dbUserName + "\".\"SalesTaxCode\" SET IsActive = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
        cmdToUse.Parameters.AddWithValue("qbListID",qbListId);

        return cmdToUse;
    }
}

/// <summary>
/// Record of the Term table. It follows CSalesTaxCode in its constructors, in ToString returning
/// null when name is null, and in its soft delete.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CTerm : CDataEntity
{
    public string listId;
    public DateTime timeCreated;
    public string name;
    public Boolean isActive;
    /// <summary>
    /// The payment-term values below default to null or 0 until a caller fills them.
    /// </summary>
    public string termType;
    public int DueDays;
    public int DiscountDays;
    public int DiscountDayOfMonth;
    public double DiscountPct;
    public Boolean isDeleted;

    /// <summary>
    /// Source-side identifier that prepareDeleteCmd matches against the QBListID column.
    /// </summary>
    private string qbListId;

    public CTerm(string qbListId, string oper) : base("Term", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        termType = null;
        DueDays = 0;
        DiscountDays = 0;
        DiscountDayOfMonth = 0;
        DiscountPct = 0;
        isDeleted = false;

        this.qbListId = qbListId;
    }

    public CTerm(string qbListId, Interop.QBFC12.ENListEventOperation oper) : base("Term", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        termType = null;
        DueDays = 0;
        DiscountDays = 0;
        DiscountDayOfMonth = 0;
        DiscountPct = 0;
        isDeleted = false;

        this.qbListId = qbListId;
    }

    public CTerm() : base("Term")
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        termType = null;
        DueDays = 0;
        DiscountDays = 0;
        DiscountDayOfMonth = 0;
        DiscountPct = 0;
        isDeleted = false;

        qbListId = null;
    }

    public override string ToString()
    {
        return ((name != null) ? "term " + name : null);
    }

    private string QBListID {
        get { return qbListId; }
    }

    /// <summary>
    /// The same soft delete as for sales tax codes, but against the Term table. It also returns
    /// null when no command is given.
    /// </summary>
    protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
    {
        if(cmdToUse == null)
        {
            return null;
        }

        cmdToUse.Parameters.Clear();
        cmdToUse.CommandText = "UPDATE \"" + dbUserName + "\".\"Term\" SET IsActive = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
        cmdToUse.Parameters.AddWithValue("qbListID", qbListId);

        return cmdToUse;
    }
}

/// <summary>
/// Record of the Transfer table. It overrides neither command-preparing method.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CTransfer : CDataEntity
{
    public string listId;
    public DateTime timeCreated;
    public int txnNumber;
    public string refNumber;
    /// <summary>
    /// Both constructors default this to "Y".
    /// </summary>
    public string QBLoaded;
    /// <summary>
    /// A ValueType field can hold any boxed value type, so this field and the two location fields
    /// below can stay null until a location is assigned.
    /// </summary>
    public ValueType locationId;
    public string editSequence;
    public ValueType fillLocationId;
    public ValueType recvLocationId;
    public DateTime transferDate;
    public string status;

    private string qbListId;

    /// <summary>
    /// Stores the transaction id as both listId and the private qbListId, so the two are equal for
    /// any instance built here.
    /// </summary>
    public CTransfer(string txnId, string oper) : base("Transfer", oper)
    {
        listId = txnId;
        timeCreated = DateTime.Now;
        txnNumber = 0;
        refNumber = null;
        QBLoaded = "Y";
        locationId = null;
        editSequence = null;
        fillLocationId = null;
        recvLocationId = null;
        transferDate = DateTime.Now;
        status = null;

        qbListId = txnId;
    }

    public CTransfer() : base("Transfer")
    {
        listId = null;
        timeCreated = DateTime.Now;
        txnNumber = 0;
        refNumber = null;
        QBLoaded = "Y";
        locationId = null;
        editSequence = null;
        fillLocationId = null;
        recvLocationId = null;
        transferDate = DateTime.Now;
        status = null;

        qbListId = null;
    }

    public override string ToString()
    {
        // Falls back to fixed text when refNumber is null or empty. Unlike the list entities, this
        // ToString never returns null.
        return (String.IsNullOrEmpty(refNumber) ? "transfer with no reference number" : "transfer #" + refNumber);
    }

    private string QBListID {
        get { return qbListId; }
    }
}

/// <summary>
/// One line of a transfer, identified by the transaction id and line id passed at construction.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CTransferItem : CDataEntity
{
    public string lineID;
    public string inventoryItem;
    public double OrderQuantity;
    public double FillQuantity;
    public double ReceiveQuantity;
    public string unitOfMeasureSet;
    public string unitOfMeasure;
    public double conversionRatio;
    public string filllocatorId;
    public string receivelocatorId;

    /// <summary>
    /// Keeps the line id and parent transaction id from the constructor. The default constructor
    /// leaves both null.
    /// </summary>
    private string qbLineId;
    private string transferId;

    /// <summary>
    /// itemId becomes both lineID and qbLineId, and txnId links the line to its parent transfer.
    /// </summary>
    public CTransferItem(string txnId, string itemId, string oper) : base("TransferItem", oper)
    {
        lineID = itemId;
        inventoryItem = null;
        // The quantities and conversionRatio default to 1, and both unit fields default to "NONE".
        // An untouched line therefore reads as one unit with no unit of measure set.
        OrderQuantity = 1;
        FillQuantity = 1;
        ReceiveQuantity = 1;
        unitOfMeasureSet = "NONE";
        unitOfMeasure = "NONE";
        conversionRatio = 1;
        filllocatorId = null;
        receivelocatorId = null;

        qbLineId = itemId;
        transferId = txnId;
    }

    public CTransferItem() : base("TransferItem")
    {
        lineID = null;
        inventoryItem = null;
        OrderQuantity = 1;
        FillQuantity = 1;
        ReceiveQuantity = 1;
        unitOfMeasureSet = "NONE";
        unitOfMeasure = "NONE";
        conversionRatio = 1;
        filllocatorId = null;
        receivelocatorId = null;

        qbLineId = null;
        transferId = null;
    }

    private string transferID {
        get { return transferId; }
    }

    private string qbLineiD {
        get { return qbLineId; }
    }
}

/// <summary>
/// Record of UnitOfMeasureSet. Here the public field is qbListId and the private one is listId, the
/// reverse of the other list entities. The constructors give both the same argument.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CUnitOfMeasureSet : CDataEntity
{
    public string qbListId;
    public DateTime timeCreated;
    public string name;
    public Boolean isActive;
    public string type;

    private string listId;

    public CUnitOfMeasureSet(string listId, string oper) : base("UnitOfMeasureSet", oper)
    {
        qbListId = listId;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        // Every constructor starts the set's type at "Other".
        type = "Other";

        this.listId = listId;
    }

    public CUnitOfMeasureSet(string listId, Interop.QBFC12.ENListEventOperation oper) : base("UnitOfMeasureSet", oper)
    {
        qbListId = listId;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        type = "Other";

        this.listId = listId;
    }

    public CUnitOfMeasureSet() : base("UnitOfMeasureSet")
    {
        qbListId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        type = "Other";

        listId = null;
    }

    private string ListID {
        get { return listId; }
    }

    /// <summary>
    /// Writes name, QBListID, IsActive and Type to the row whose ListID equals listId, and stamps
    /// TimeModified with the base class value. The extra condition in the WHERE clause matches no
    /// row when all four stored values already equal the new ones. As a result, TimeModified
    /// changes only when something actually differs.
    /// </summary>
    protected override OdbcCommand prepareUpdateCmd(OdbcCommand cmdToUse)
    {
        OdbcCommand result = null;

        // Returns null when no command is given, and leaves nothing bound.
        if(cmdToUse == null)
        {
            return null;
        }

        result = cmdToUse;

        result.Parameters.Clear();
        result.CommandText = "UPDATE \"" + dbUserName + "\".\"UnitOfMeasureSet\" SET " +
                                                                             "\"Name\" = :name, " +
                                                                             "QBListID = :qbListId, " +
                                                                             "IsActive = :isActive, " +
                                                                             "\"Type\" = :type, " +
                                                                             "TimeModified = :timeModified " +
																		  "WHERE ListID = :listId_pk " +
                                                                                 "and (\"Name\" <> :name " +
                                                                                 "or QBListID <> :qbListId " +
                                                                                 "or IsActive <> :isActive " +
                                                                                 "or \"Type\" <> :type);";
        result.Parameters.AddWithValue("name", name);
        result.Parameters.AddWithValue("qbListId", qbListId);
        result.Parameters.AddWithValue("isActive", isActive);
        result.Parameters.AddWithValue("Type", type);
        result.Parameters.AddWithValue("timeModified", timeModified);
        result.Parameters.AddWithValue("listId_pk", listId);

        return result;
    }
}

/// <summary>
/// Record of UnitOfMeasure, with public accessors for ListID, Name and Abbreviation. Setting ListID
/// changes the same private field that the constructors fill and that the update uses as its key.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CUnitOfMeasure : CDataEntity
{
    public DateTime timeCreated;
    public string name;
    public string abbreviation;

    private string listId;

    public CUnitOfMeasure(string listId, string oper) : base("UnitOfMeasure", oper)
    {
        timeCreated = DateTime.Now;
        name = null;
        abbreviation = null;

        this.listId = listId;
    }

    public CUnitOfMeasure(string listId, Interop.QBFC12.ENListEventOperation oper) : base("UnitOfMeasure", oper)
    {
        timeCreated = DateTime.Now;
        name = null;
        abbreviation = null;

        this.listId = listId;
    }

    public CUnitOfMeasure() : base("UnitOfMeasure")
    {
        timeCreated = DateTime.Now;
        name = null;
        abbreviation = null;

        listId = null;
    }

    public string ListID {
        get { return listId; }
        set { listId = value; }
    }

    public string Name {
        get { return name; }
        set { name = value; }
    }

    public string Abbreviation {
        get { return abbreviation; }
        set { abbreviation = value; }
    }

    private string listID {
        get { return listId; }
    }

    /// <summary>
    /// Updates Name and Abbreviation for the row keyed by listId, but only when one of them differs
    /// from the stored value. For example, if "Box" and "bx" are stored and the same values are set
    /// again, no row matches and TimeModified is left unchanged.
    /// </summary>
    protected override OdbcCommand prepareUpdateCmd(OdbcCommand cmdToUse)
    {
        OdbcCommand result = null;

        if(cmdToUse == null)
        {
            return null;
        }

        result = cmdToUse;

        result.Parameters.Clear();
        result.CommandText = "UPDATE \"" + dbUserName + "\".\"UnitOfMeasure\" SET \"Name\" = :name, " +
                                                                                  "Abbreviation = :abbreviation, " +
                                                                                  "TimeModified = :timeModified " +
                                                                              "WHERE ListID = :listId_pk " +
                                                                                "and (\"Name\" <> :name " +
                                                                                      "or Abbreviation <> :abbreviation);";
        result.Parameters.AddWithValue("name", name);
        result.Parameters.AddWithValue("abbreviation", abbreviation);
        result.Parameters.AddWithValue("timeModified", timeModified);
        result.Parameters.AddWithValue("listId_pk", listId);

        return result;
    }

}

/// <summary>
/// Links one unit of measure to one set. The pair of unitOfMeasureSet and unitOfMeasure forms the
/// key, and the flags and ratio describe how the unit is used within the set.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CUnitOfMeasureSetItem : CDataEntity
{
    public Boolean baseUnit;
    public double conversionRatio;
    public Boolean sellingUnit;
    public Boolean purchasingUnit;
    public Boolean shippingUnit;

    protected string unitOfMeasureSet;
    protected string unitOfMeasure;

    public CUnitOfMeasureSetItem(string listId, string uomId, string oper) : base("UnitOfMeasureSetItem", oper)
    {
        baseUnit = false;
        // The flags default to false and the ratio defaults to 1, so a new member counts as equal
        // to one base unit.
        conversionRatio = 1;
        sellingUnit = false;
        purchasingUnit = false;
        shippingUnit = false;

        unitOfMeasureSet = listId;
        unitOfMeasure = uomId;
    }

    /// <summary>
    /// This constructor receives only the set and leaves unitOfMeasure null. prepareDeleteCmd
    /// splits that string, so it must be assigned, for example through the UnitOfMeasure property,
    /// before a delete is prepared.
    /// </summary>
    public CUnitOfMeasureSetItem(string listId, string oper) : base("UnitOfMeasureSetItem", oper)
    {
        baseUnit = false;
        conversionRatio = 1;
        sellingUnit = false;
        purchasingUnit = false;
        shippingUnit = false;

        unitOfMeasureSet = listId;
        unitOfMeasure = null;
    }

    public CUnitOfMeasureSetItem(string listId, string uomId, Interop.QBFC12.ENListEventOperation oper) : base("UnitOfMeasureSetItem", oper)
    {
        baseUnit = false;
        conversionRatio = 1;
        sellingUnit = false;
        purchasingUnit = false;
        shippingUnit = false;

        unitOfMeasureSet = listId;
        unitOfMeasure = uomId;
    }

    public CUnitOfMeasureSetItem(string listId, Interop.QBFC12.ENListEventOperation oper) : base("UnitOfMeasureSetItem", oper)
    {
        baseUnit = false;
        conversionRatio = 1;
        sellingUnit = false;
        purchasingUnit = false;
        shippingUnit = false;

        unitOfMeasureSet = listId;
        unitOfMeasure = null;
    }

    public CUnitOfMeasureSetItem() : base("UnitOfMeasureSetItem")
    {
        baseUnit = false;
        conversionRatio = 1;
        sellingUnit = false;
        purchasingUnit = false;
        shippingUnit = false;

        unitOfMeasureSet = null;
        unitOfMeasure = null;
    }

    public string UnitOfMeasureSet {
        get { return unitOfMeasureSet; }
        set { unitOfMeasureSet = value; }
    }

    public string UnitOfMeasure {
        get { return unitOfMeasure; }
        set { unitOfMeasure = value; }
    }

    protected string unitofmeasureseT {
        get { return unitOfMeasureSet; }
    }
    protected string unitofmeasurE {
        get { return unitOfMeasure; }
    }

    /// <summary>
    /// Deletes every member of the set whose unit is not named in unitOfMeasure. For this
    /// statement, unitOfMeasure holds one or more unit ids joined by the bell character '\a'. Each
    /// id is bound to its own numbered parameter inside the NOT IN list.
    /// </summary>
    protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
    {
        OdbcCommand result = null;
        int index;
        string param = null;
        string paramsIn = "";
        string[] args = null;

        if(cmdToUse == null)
        {
            return null;
        }

        result = cmdToUse;
        param = null;
        paramsIn = "";
        args = null;

        result.Parameters.Clear();
        // Binds the set id first, and then the list ids.
        result.Parameters.AddWithValue("uomSetId", unitOfMeasureSet);
        // unitOfMeasure must be non-null. A string with no '\a' splits into one element, so at
        // least one list parameter is always bound.
        args = unitOfMeasure.Split('\a');
        paramsIn = "( :";
        // For "A\aB\aC", args has three entries. The loop binds param0 and param1, adding ", :"
        // after each, and the lines below bind param2 and close the list, giving "( :param0,
        // :param1, :param2 )". With a single id the loop is skipped and index stays 0.
        for(index = 0; index < args.LongLength - 1; index++)
        {
            param = "param" + index;
            paramsIn += param + ", :";
            result.Parameters.AddWithValue(param, args[index]);
        }
        // The loop leaves index at args.Length - 1, so these lines bind the last id and close the
        // list without a trailing comma.
        param = "param" + index;
        paramsIn += param + " )";
        result.Parameters.AddWithValue(param, args[index]);

        // The table comes from tableName in CDataEntity, unlike the fixed table names in the other
        // statements of this file.
        result.CommandText = "DELETE FROM \"" + dbUserName + "\".\"" + tableName + "\" " +
                                    "WHERE UnitOfMeasureSet = :uomSetId " +
                                    "AND UnitOfMeasure NOT IN " + paramsIn + ";";

        return result;
    }

    /// <summary>
    /// Updates the usage flags and the ratio for one (set, unit) pair. It matches only when at
    /// least one of those five values changed, so TimeModified moves only on a real change.
    /// </summary>
    protected override OdbcCommand prepareUpdateCmd(OdbcCommand cmdToUse)
    {
        OdbcCommand result = null;

        if(cmdToUse == null)
        {
            return null;
        }
        result = cmdToUse;

        result.Parameters.Clear();
        result.CommandText = "UPDATE \"" + dbUserName + "\".\"UnitOfMeasureSetItem\" SET BaseUnit = :baseUnit, " +
                                                                            "ConversionRatio = :conversionRatio, " +
                                                                            "SellingUnit = :sellingUnit, " +
                                                                            "PurchasingUnit = :purchasingUnit, " +
                                                                            "ShippingUnit = :shippingUnit, " +
                                                                            "TimeModified = :timeModified " +
                                                                            "WHERE UnitOfMeasureSet = :unitOfMeasureSet_pk " +
                                                                            "and UnitOfMeasure = :unitOfMeasure_pk " +
                                                                            "and (SellingUnit <> :sellingUnit or " +
                                                                            "PurchasingUnit <> :purchasingUnit " +
                                                                            "or ShippingUnit <> :shippingUnit " +
                                                                            "or BaseUnit <> :baseUnit " +
                                                                            "or ConversionRatio <> :conversionRatio );";
        result.Parameters.AddWithValue("baseUnit", baseUnit);
        result.Parameters.AddWithValue("conversionRatio", conversionRatio);
        result.Parameters.AddWithValue("sellingUnit", sellingUnit);
        result.Parameters.AddWithValue("purchasingUnit", purchasingUnit);
        result.Parameters.AddWithValue("shippingUnit", shippingUnit);
        result.Parameters.AddWithValue("timeModified", timeModified);
        // The two key parameters come last and match the set and unit given at construction or
        // through the properties.
        result.Parameters.AddWithValue("unitOfMeasureSet_pk", unitOfMeasureSet);
        result.Parameters.AddWithValue("unitOfMeasure_pk", unitOfMeasure);

        return result;
    }
}

/// <summary>
/// Record of the Vendor table, holding contact, address, terms and 1099 fields. It overrides no
/// command-preparing method.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CVendor : CDataEntity
{
    public string listId;
    public DateTime timeCreated;
    public string name;
    public Boolean isActive;
    public string companyName;
    public string salutation;
    public string firstName;
    public string middleName;
    public string lastName;
    public string addr1;
    public string addr2;
    public string addr3;
    public string addr4;
    public string addr5;
    public string city;
    public string state;
    public string postalCode;
    public string country;
    public string vendorAddressNote;
    public string nameOnCheck;
    public string accountNumber;
    public string notes;
    public string vendorType;
    public string term;
    /// <summary>
    /// The credit limit and balance default to 0, and the text fields default to null.
    /// </summary>
    public double creditLimit;
    public string vendorTaxIdent;
    public Boolean isVendorEligibleFor1099;
    public double balance;
    public string billingRate;
    public string SalesTaxCode;
    public string fax;
    public string email;

    /// <summary>
    /// Source-side identifier from the constructor. The default constructor leaves it null.
    /// </summary>
    private string qbListId;

    public CVendor(string qbListId, string oper) : base("Vendor", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        companyName = null;
        salutation = null;
        firstName = null;
        middleName = null;
        lastName = null;
        addr1 = null;
        addr2 = null;
        addr3 = null;
        addr4 = null;
        addr5 = null;
        city = null;
        state = null;
        postalCode = null;
        country = null;
        vendorAddressNote = null;
        accountNumber = null;
        notes = null;
        vendorType = null;
        term = null;
        creditLimit = 0;
        vendorTaxIdent = null;
        isVendorEligibleFor1099 = false;
        balance = 0;
        billingRate = null;
        SalesTaxCode = null;
        fax = null;
        email = null;

        this.qbListId = qbListId;
    }

    public CVendor(string qbListId, Interop.QBFC12.ENListEventOperation oper) : base("Vendor", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        companyName = null;
        salutation = null;
        firstName = null;
        middleName = null;
        lastName = null;
        addr1 = null;
        addr2 = null;
        addr3 = null;
        addr4 = null;
        addr5 = null;
        city = null;
        state = null;
        postalCode = null;
        country = null;
        vendorAddressNote = null;
        nameOnCheck = null;
        accountNumber = null;
        notes = null;
        vendorType = null;
        term = null;
        creditLimit = 0;
        vendorTaxIdent = null;
        isVendorEligibleFor1099 = false;
        balance = 0;
        billingRate = null;
        SalesTaxCode = null;
        fax = null;
        email = null;

        this.qbListId = qbListId;
    }

    public CVendor() : base("Vendor")
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        isActive = false;
        companyName = null;
        salutation = null;
        firstName = null;
        middleName = null;
        lastName = null;
        addr1 = null;
        addr2 = null;
        addr3 = null;
        addr4 = null;
        addr5 = null;
        city = null;
        state = null;
        postalCode = null;
        country = null;
        vendorAddressNote = null;
        nameOnCheck = null;
        accountNumber = null;
        notes = null;
        vendorType = null;
        term = null;
        creditLimit = 0;
        vendorTaxIdent = null;
        isVendorEligibleFor1099 = false;
        balance = 0;
        billingRate = null;
        SalesTaxCode = null;
        fax = null;
        email = null;
        qbListId = null;
    }

    public override string ToString()
    {
        // Concatenates name even when it is null, which gives "vendor " with nothing after it. It
        // never returns null.
        return "vendor " + name;
    }

    private string QBListID {
        get { return qbListId; }
    }
}

/// <summary>
/// Record of the VendorType table. parent defaults to null and sublevel defaults to 0.
/// </summary>
[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class CVendorType : CDataEntity
{
    public string listId;
    public DateTime timeCreated;
    public string name;
    public string fullName;
    public Boolean isActive;
    public string parent;
    public int sublevel;

    private string qbListId;

    public CVendorType(string qbListId, string oper) : base("VendorType", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        fullName = null;
        isActive = false;
        parent = null;
        sublevel = 0;

        this.qbListId = qbListId;
    }

    public CVendorType(string qbListId, Interop.QBFC12.ENListEventOperation oper) : base("VendorType", oper)
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        fullName = null;
        isActive = false;
        parent = null;
        sublevel = 0;

        this.qbListId = qbListId;
    }

    public CVendorType() : base("VendorType")
    {
        listId = null;
        timeCreated = DateTime.Now;
        name = null;
        fullName = null;
        isActive = false;
        parent = null;
        sublevel = 0;
        qbListId = null;
    }

    public override string ToString()
    {
        // Uses fullName rather than name, so the text is "vendor type " followed by an empty name
        // when fullName is null.
        return "vendor type " + fullName;
    }

    private string QBListID {
        get { return qbListId; }
    }
}
