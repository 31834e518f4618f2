/*
 * Holds one invoice line and passes the name "InvoiceItem" to the CDataEntity base. The keyed
 * constructors store the parent invoice id in the private invoice field, and the line id in both
 * the public lineId and the private qbLineId. The parameterless constructor leaves all three null.
 * All constructors start quantity and conversionRatio at 1, rate, ratePercent and amount at 0,
 * both unit fields at "NONE", qbLoaded at "Y", itemOrder at 0 and serviceDate at the current time.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    public class CInvoiceItem : CDataEntity
    {
        public String inventoryItem;
        public String lineId;
        public String desc;
        public Double quantity;
        public String unitOfMeasureSet;
        public String unitOfMeasure;
        public Double conversionRatio;
        public Double rate;
        public Double ratePercent;
        public Double amount;
        public DateTime serviceDate;
        public String salesTaxCode;
        public String other1;
        public String other2;
        public String qbLoaded;
        public System.ValueType locationId;
        public String locatorId;
        /// <summary>
        /// Starts at 0 in every constructor, so lines that are never given an order all share the
        /// same value.
        /// </summary>
        public Int32 itemOrder;
        public String itemNumber;

        /// <summary>
        /// Private link to the parent invoice and this line's own key. They are read only through
        /// the oddly cased getters invoicE and qblineiD.
        /// </summary>
        private String invoice;
        private String qbLineId;

        /// <summary>
        /// itemId becomes both lineId and qbLineId. The operation is handed to the base as a
        /// string.
        /// </summary>
        public CInvoiceItem(String invoice, String itemId, string oper) : base("InvoiceItem", oper)
        {
            inventoryItem = null;
            lineId = itemId;
            desc = null;
            quantity = 1;
            unitOfMeasureSet = "NONE";
            unitOfMeasure = "NONE";
            conversionRatio = 1;
            rate = 0;
            ratePercent = 0;
            amount = 0;
            serviceDate = DateTime.Now;
            salesTaxCode = null;
            other1 = null;
            other2 = null;
            qbLoaded = "Y";
            locationId = null;
            locatorId = null;
            itemOrder = 0;
            itemNumber = null;
            this.invoice = invoice;
            this.qbLineId = itemId;
        }

        /// <summary>
        /// Same defaults as the string-operation constructor, but the operation is the interop
        /// transaction-event enum.
        /// </summary>
        public CInvoiceItem(String invoice, String itemId, Interop.QBFC12.ENTxnEventOperation oper) : base("InvoiceItem", oper)
        {
            inventoryItem = null;
            lineId = itemId;
            desc = null;
            quantity = 1;
            unitOfMeasureSet = "NONE";
            unitOfMeasure = "NONE";
            conversionRatio = 1;
            rate = 0;
            ratePercent = 0;
            amount = 0;
            serviceDate = DateTime.Now;
            salesTaxCode = null;
            other1 = null;
            other2 = null;
            qbLoaded = "Y";
            locationId = null;
            locatorId = null;
            itemOrder = 0;
            itemNumber = null;
            this.invoice = invoice;
            this.qbLineId = itemId;
        }

        /// <summary>
        /// Leaves both the parent invoice link and the line key null.
        /// </summary>
        public CInvoiceItem() : base("InvoiceItem")
        {
            inventoryItem = null;
            lineId = null;
            desc = null;
            quantity = 1;
            unitOfMeasureSet = "NONE";
            unitOfMeasure = "NONE";
            conversionRatio = 1;
            rate = 0;
            ratePercent = 0;
            amount = 0;
            serviceDate = DateTime.Now;
            salesTaxCode = null;
            other1 = null;
            other2 = null;
            qbLoaded = "Y";
            locationId = null;
            locatorId = null;
            itemOrder = 0;
            itemNumber = null;
            invoice = null;
            qbLineId = null;
        }

        String invoicE
        {
            get
            {
                return invoice;
            }
        }

        String qblineiD
        {
            get
            {
                return qbLineId;
            }
        }
    }
}
