/*
 * Holds a credit memo header as public fields on a CDataEntity named "CreditMemo" and builds the
 * command used when such a memo is deleted. The three constructors set the same starting values
 * and differ in how the operation arrives: as text, as an ENTxnEventOperation value, or not at
 * all. When no id is given, qbListId stays null. Dates start at the current time, money fields at
 * zero, flags at false and qbLoaded at "Y". prepareDeleteCmd reuses a caller's OdbcCommand and
 * turns it into an UPDATE that flags the row matching qbListId as deleted and clears its remaining
 * credit, instead of removing the row.
 */
namespace DataEntities
{

    using System;
    using System.Data.Odbc;


    public class CCreditMemo : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public string Class;
        public int txnNumber;
        public string customer;
        public string arAccount;
        public System.DateTime creditMemoDate;
        public string refNumber;
        public string billAddress;
        public string shipAddress;
        public bool isPending;
        public string poNumber;
        public string term;
        public System.DateTime dueDate;
        public string salesRep;
        public string FOB;
        public System.DateTime shipDate;
        public string shipMethod;
        public double subtotal;
        public string itemSalesTax;
        public double salesTaxPercentage;
        public double salesTaxTotal;
        public double totalAmount;
        public double creditRemaining;
        public string memo;
        public string customerMsg;
        public bool isToBePrinted;
        public bool isToBeEmailed;
        public string customerSalesTaxCode;
        public string other;
        public string qbLoaded;
        public System.ValueType locationId;
        public string editSequence;
        public bool isTaxIncluded;
        /// <summary>
        /// Set only by the constructors; read by prepareDeleteCmd and the private QBListID
        /// property.
        /// </summary>
        private string qbListId;

        // Methods.
        public CCreditMemo(string qbListId, string oper)
                            : base("CreditMemo", oper)
        {
            // listId stays null here; only the private qbListId receives the id passed in.
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.txnNumber = 0;
            this.customer = null;
            this.creditMemoDate = System.DateTime.Now;
            this.refNumber = null;
            this.billAddress = null;
            this.shipAddress = null;
            this.isPending = false;
            this.poNumber = null;
            this.term = null;
            this.dueDate = System.DateTime.Now;
            this.salesRep = null;
            this.FOB = null;
            this.shipDate = System.DateTime.Now;
            this.shipMethod = null;
            this.subtotal = 0;
            this.itemSalesTax = null;
            this.salesTaxPercentage = 0;
            this.salesTaxTotal = 0;
            this.totalAmount = 0;
            this.creditRemaining = 0;
            this.memo = null;
            this.customerMsg = null;
            this.isToBePrinted = false;
            this.isToBeEmailed = false;
            this.customerSalesTaxCode = null;
            this.other = null;
            this.qbLoaded = "Y";
            this.locationId = null;
            this.editSequence = null;
            this.isTaxIncluded = false;
            this.qbListId = qbListId;
        }

        public CCreditMemo(string qbListId, Interop.QBFC12.ENTxnEventOperation oper)
                            : base("CreditMemo", oper)
        {
            // Same starting values as the string-operation constructor, written several
            // assignments to a line; only the type of oper handed to the base differs.
            this.listId = null; this.timeCreated = System.DateTime.Now; this.txnNumber = 0; this.customer = null;
            this.creditMemoDate = System.DateTime.Now; this.refNumber = null; this.billAddress = null; this.shipAddress = null;
            this.isPending = false; this.poNumber = null; this.term = null; this.dueDate = System.DateTime.Now;
            this.salesRep = null; this.FOB = null; this.shipDate = System.DateTime.Now; this.shipMethod = null; this.subtotal = 0; this.itemSalesTax = null;
            this.salesTaxPercentage = 0; this.salesTaxTotal = 0; this.totalAmount = 0; this.creditRemaining = 0; this.memo = null; this.customerMsg = null; this.isToBePrinted = false;
            this.isToBeEmailed = false; this.customerSalesTaxCode = null; this.other = null; this.qbLoaded = "Y"; this.locationId = null; this.editSequence = null; this.isTaxIncluded = false;

            this.qbListId = qbListId;
        }

        public CCreditMemo()
                            : base("CreditMemo")
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.Class = null;
            this.txnNumber = 0;
            this.customer = null;
            this.creditMemoDate = System.DateTime.Now;
            this.refNumber = null;
            this.billAddress = null;
            this.shipAddress = null;
            this.isPending = false;
            this.poNumber = null;
            this.term = null;
            this.dueDate = System.DateTime.Now;
            this.salesRep = null;
            this.FOB = null;
            this.shipDate = System.DateTime.Now;
            this.shipMethod = null;
            this.subtotal = 0;
            this.itemSalesTax = null;
            this.salesTaxPercentage = 0;
            this.salesTaxTotal = 0;
            this.totalAmount = 0;
            this.creditRemaining = 0;
            this.memo = null;
            this.customerMsg = null;
            this.isToBePrinted = false;
            this.isToBeEmailed = false;
            this.customerSalesTaxCode = null;
            this.other = null;
            this.qbLoaded = "Y";
            this.locationId = null;
            this.editSequence = null;
            this.isTaxIncluded = false;
            this.qbListId = null;
        }

        public override string ToString()
        {
            // A refNumber of "CM-7" gives "credit memo #CM-7". Both null and "" give "credit memo
            // with no reference number".
            if (string.IsNullOrEmpty(this.refNumber))
                return "credit memo with no reference number";
            else
                return "credit memo #" + this.refNumber;
        }

        private string QBListID
        {
            get
            {
                return this.qbListId;
            }
        }

        /// <summary>
        /// Overrides the base delete command. The caller's command object is reused: its parameters
        /// are wiped, its text is replaced, and the same instance is returned.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            // A null command yields null, so the result must be checked before it is executed.
            if (cmdToUse == null)
                return null;

            // A reused command may still carry parameters from an earlier entity; clearing them
            // first leaves only the key value bound below.
            cmdToUse.Parameters.Clear();

            // The table is qualified by the schema name in CDataEntity.dbUserName, with each part
            // in double quotes. The row is kept and flagged with IsDeleted = 1, and
            // CreditRemaining is forced to 0.
            cmdToUse.CommandText = "UPDATE \"" + CDataEntity.dbUserName +
                "\".\"CreditMemo\" SET CreditRemaining = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
            // The key is the qbListId given to the constructor; after the parameterless
            // constructor it is null.
            cmdToUse.Parameters.AddWithValue("qbListID", qbListId);

            return cmdToUse;
        }
    }
}
