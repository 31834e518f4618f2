/*
 * Holds one receipt-style transaction and passes the name "InventoryReceipt" to the CDataEntity
 * base. The string-operation constructor copies the transaction id into both listId and the
 * private qbListId; the parameterless one leaves both null. Both constructors set QBLoaded to "Y",
 * billStatus to "N", and timeCreated and inventoryReceiptDate to the current time. ToString uses
 * billStatus to decide which kind of document the record is labelled as, and refNumber to finish
 * the label.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryReceipt : CDataEntity
    {
        public String listId;
        public DateTime timeCreated;
        public Int32 txnNumber;
        public String vendor;
        public String apAccount; //AccountsPayable
        public DateTime inventoryReceiptDate;
        public Double totalAmount;
        public String refNumber;
        public String memo;
        public String QBLoaded;
        /// <summary>
        /// Typed as System.ValueType so it can hold null or any boxed value type. Every constructor
        /// starts it as null.
        /// </summary>
        public System.ValueType locationId;
        public String editSequence;
        public String billStatus;
        public String salesTaxCode;

        private String qbListId;

        /// <summary>
        /// The transaction id is written into both listId and qbListId.
        /// </summary>
        public CInventoryReceipt(String txnId, string oper) : base("InventoryReceipt", oper)
        {
            listId = txnId;
            timeCreated = DateTime.Now;
            txnNumber = 0;
            vendor = null;
            apAccount = null;
            inventoryReceiptDate = DateTime.Now;
            totalAmount = 0;
            refNumber = null;
            memo = null;
            QBLoaded = "Y";
            locationId = null;
            editSequence = null;
            // "N" is the code ToString reads as an item receipt, so a new record is labelled that
            // way until billStatus changes.
            billStatus = "N";
            salesTaxCode = null;
            qbListId = txnId;
        }

        public CInventoryReceipt() : base("InventoryReceipt")
        {
            listId = null;
            timeCreated = DateTime.Now;
            txnNumber = 0;
            vendor = null;
            apAccount = null;
            inventoryReceiptDate = DateTime.Now;
            totalAmount = 0;
            refNumber = null;
            memo = null;
            QBLoaded = "Y";
            locationId = null;
            editSequence = null;
            billStatus = "N";
            salesTaxCode = null;
            qbListId = null;
        }

        /// <summary>
        /// Maps billStatus "N", "Y" and "C" to item receipt, bill and vendor credit, and adds "#"
        /// plus refNumber when one is present. For example, "Y" with refNumber "1001" gives "bill
        /// #1001", while any other code gives "".
        /// </summary>
        public override String ToString()
        {
            // billStatus must not be null here, because Equals is called on it directly. The
            // matches are case-sensitive.
            if (billStatus.Equals("N"))
            {
                if (String.IsNullOrEmpty(refNumber))
                {
                    return "item receipt with no reference number";
                }
                else
                {
                    return "item receipt #" + refNumber;
                }
            }
            else if (billStatus.Equals("Y"))
            {
                if (String.IsNullOrEmpty(refNumber))
                {
                    return "bill with no reference number";
                }
                else
                {
                    return "bill #" + refNumber;
                }
            }
            else if (billStatus.Equals("C"))
            {
                if (String.IsNullOrEmpty(refNumber))
                {
                    return "vendor credit with no reference number";
                }
                else
                {
                    return "vendor credit #" + refNumber;
                }
            }
            else
            {
                return "";
            }
        }

        String QBListID
        {
            get
            {
                return qbListId;
            }
        }
    }
}
