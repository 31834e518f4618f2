/*
 * Holds one invoice header as public fields and passes the name "Invoice" to the CDataEntity base.
 * All three constructors share the same defaults: null strings, zero amounts, false flags,
 * qbLoaded "Y", and every date set to the current local time. They differ only in the operation
 * passed to the base and whether the id is stored. When an id is given, it goes into both listId
 * and the private qbListId. prepareDeleteCmd does not remove the row. It rewrites the caller's
 * command into an UPDATE that marks the invoice as closed and deleted, keyed on qbListId.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    public class CInvoice : CDataEntity
    { 
	    public String listId;
	    public String editSequence;
	    public DateTime timeCreated;
        public String invoiceStatus;
	    public Int32 txnNumber;
	
	    public String customer;

        public String arAccount;
        public String Template;

        public DateTime invoiceDate;
        public String refNumber;
	
	    public String billAddress;
	    public String shipAddress;
	
    	public Boolean isPending;
        public Boolean isFinanceCharge;
        public String term;
        public String poNumber;
	    public DateTime dueDate;
        public String salesRep;
	    public String FOB;
	    public DateTime shipDate;
	    public String shipMethod;
	
	    public Double subtotal;
	    public String itemSalesTax;
        public Double salesTaxPercentage;
        public Double salesTaxTotal;
	    public Double appliedAmount;
        public Double balanceRemaining;
	    public String memo;
	
	    public Boolean isPaid;
	    public String customerMsg;
	    public Boolean isToBePrinted;
	    public Boolean isToBeEmailed;
	    public String customerSalesTaxCode;
	    public Double suggestedDiscountAmount;
	    public DateTime suggestedDiscountDate;
	    public String other;
	    public String qbLoaded;
        /// <summary>
        /// Boxed as System.ValueType so null can stand for "no location". All constructors start it
        /// null.
        /// </summary>
        public System.ValueType locationId;

        public String Class;
        public Boolean containsNonInv;
        public Boolean isTaxIncluded;

        /// <summary>
        /// Key used by prepareDeleteCmd. It is null after the parameterless constructor, so a
        /// delete built from such an object binds a null key.
        /// </summary>
        private String qbListId;

        /// <summary>
        /// The id is copied into both listId and qbListId.
        /// </summary>
        public CInvoice(String qbListId, string oper) : base("Invoice", oper)
        {
            listId = qbListId;
            editSequence = null;
	        timeCreated = DateTime.Now;
            invoiceStatus = null;
            txnNumber = 0;
	        customer = null;
            arAccount = null;
            Template = null;
            // invoiceDate, dueDate, shipDate and suggestedDiscountDate all default to the same
            // construction-time clock reading rather than to DateTime.MinValue.
            invoiceDate = DateTime.Now;
            refNumber = null;
	        billAddress = null;
	        shipAddress = null;
	        isPending = false;
            isFinanceCharge = false;
            term = null;
            poNumber = null;
	        dueDate = DateTime.Now;
            salesRep = null;
	        FOB = null;
	        shipDate = DateTime.Now;
	        shipMethod = null;
	        subtotal = 0;
	        itemSalesTax = null;
            salesTaxPercentage = 0;
            salesTaxTotal = 0;
	        appliedAmount = 0;
            balanceRemaining = 0;
	        memo = null;
	        isPaid = false;
	        customerMsg = null;
	        isToBePrinted = false;
	        isToBeEmailed = false;
	        customerSalesTaxCode = null;
	        suggestedDiscountAmount = 0;
	        suggestedDiscountDate = DateTime.Now;
	        other = null;
	        qbLoaded = "Y";
            locationId = null;
            Class = null;
            containsNonInv = false;
            isTaxIncluded = false;
            this.qbListId = qbListId;
        }

        /// <summary>
        /// Same defaults as the string-operation constructor, but the operation is the interop
        /// transaction-event enum rather than the list-event enum the item classes use.
        /// </summary>
        public CInvoice(String qbListId, Interop.QBFC12.ENTxnEventOperation oper) : base("Invoice", oper)
        {
            listId = qbListId;
            editSequence = null;
            timeCreated = DateTime.Now;
            invoiceStatus = null;
            txnNumber = 0;
            customer = null;
            arAccount = null;
            Template = null;
            invoiceDate = DateTime.Now;
            refNumber = null;
            billAddress = null;
            shipAddress = null;
            isPending = false;
            isFinanceCharge = false;
            term = null;
            poNumber = null;
            dueDate = DateTime.Now;
            salesRep = null;
            FOB = null;
            shipDate = DateTime.Now;
            shipMethod = null;
            subtotal = 0;
            itemSalesTax = null;
            salesTaxPercentage = 0;
            salesTaxTotal = 0;
            appliedAmount = 0;
            balanceRemaining = 0;
            memo = null;
            isPaid = false;
            customerMsg = null;
            isToBePrinted = false;
            isToBeEmailed = false;
            customerSalesTaxCode = null;
            suggestedDiscountAmount = 0;
            suggestedDiscountDate = DateTime.Now;
            other = null;
            qbLoaded = "Y";
            locationId = null;
            Class = null;
            containsNonInv = false;
            isTaxIncluded = false;
            this.qbListId = qbListId;
        }

        public CInvoice() : base("Invoice")
        {
            listId = null;
            editSequence = null;
            timeCreated = DateTime.Now;
            invoiceStatus = null;
            txnNumber = 0;
            customer = null;
            arAccount = null;
            Template = null;
            invoiceDate = DateTime.Now;
            refNumber = null;
            billAddress = null;
            shipAddress = null;
            isPending = false;
            isFinanceCharge = false;
            term = null;
            poNumber = null;
            dueDate = DateTime.Now;
            salesRep = null;
            FOB = null;
            shipDate = DateTime.Now;
            shipMethod = null;
            subtotal = 0;
            itemSalesTax = null;
            salesTaxPercentage = 0;
            salesTaxTotal = 0;
            appliedAmount = 0;
            balanceRemaining = 0;
            memo = null;
            isPaid = false;
            customerMsg = null;
            isToBePrinted = false;
            isToBeEmailed = false;
            customerSalesTaxCode = null;
            suggestedDiscountAmount = 0;
            suggestedDiscountDate = DateTime.Now;
            other = null;
            qbLoaded = "Y";
            locationId = null;
            Class = null;
            containsNonInv = false;
            isTaxIncluded = false;
            qbListId = null;
        }

        /// <summary>
        /// Uses "#" plus refNumber when it is non-empty, and otherwise a fixed "no reference
        /// number" label. For example, refNumber "A-7" gives "invoice #A-7".
        /// </summary>
        public override String ToString()
        {
            if (String.IsNullOrEmpty(refNumber))
            {
                return "invoice with no reference number";
            }
            else
            {
                return "invoice #" + refNumber;
            }
        }

        String QBListID
        {
            get
            {
                return qbListId;
            }
        }

        /// <summary>
        /// Returns null when no command is passed. Otherwise it clears and replaces the command's
        /// text and parameters and returns the same object.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
            {
                return null;
            }

            // Prevents stale parameters from an earlier use of the command object being bound
            // ahead of or beside the key.
            cmdToUse.Parameters.Clear();

            // The schema is the shared CDataEntity.dbUserName, with null treated as empty and each
            // double quote doubled, so an embedded quote stays inside the quoted identifier; for
            // example, dbUserName my"db becomes "my""db"."Invoice". The row is kept and its
            // balance, paid, closed and deleted columns are set instead.
            cmdToUse.CommandText =
                "UPDATE \"" + (CDataEntity.dbUserName ?? "").Replace("\"", "\"\"") +  "\".\"Invoice\" " +
                "SET BalanceRemaining = 0, " +
                "IsPaid = 1, " +
                "IsManuallyClosed = 1, " +
                "IsDeleted = 1 " +
                "WHERE QBListID = :qbListID ;";

            // Binds qbListId as an object, so a null key is passed as a null parameter value.
            cmdToUse.Parameters.AddWithValue("qbListID", (object)qbListId);

            return cmdToUse;
        }
    }
}
