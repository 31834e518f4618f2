/*
 * Holds one line of a credit memo as public fields on a CDataEntity named "CreditMemoItem". Two
 * three-argument constructors take the operation either as text or as an ENTxnEventOperation
 * value. Both store the parent memo id in the private creditMemo field and the line id in both
 * lineId and qbLineId; the parameterless constructor leaves these null. All three constructors
 * start a line at quantity 1, conversion ratio 1, units "NONE", zero rate, percentage and amount,
 * and a serviceDate of the current time. No constructor assigns itemNumber, so it keeps its
 * default of null.
 */
namespace DataEntities
{

    using System;
    using System.Data.Odbc;


    public class CCreditMemoItem : CDataEntity
    {
        public string inventoryItem;
        public string lineId;
        public string desc;
        public double quantity;
        public string unitOfMeasureSet;
        public string unitOfMeasure;
        public double conversionRatio;
        public double rate;
        public double ratePercent;
        public double amount;
        public DateTime serviceDate;
        public string salesTaxCode;
        public string other1;
        public string other2;
        public string qbLoaded;
        public System.ValueType locationId;
        public string locatorId;
        public string itemNumber;

        /// <summary>
        /// The parent memo id and the line id are assigned only in the constructors and read back
        /// only through the private creditmemO and qblineiD properties.
        /// </summary>
        private string creditMemo;
        private string qbLineId;

        // Methods.
        public CCreditMemoItem(string creditMem, string itemId, string oper)
                                    : base("CreditMemoItem", oper)
        {
            this.inventoryItem = null;
            this.lineId = itemId;
            this.desc = null;
            // quantity and conversionRatio start at 1, while rate, ratePercent and amount start at
            // 0, so a new line totals nothing until a rate or amount is filled in.
            this.quantity = 1;
            this.unitOfMeasureSet = "NONE";
            this.unitOfMeasure = "NONE";
            this.conversionRatio = 1;
            this.rate = 0;
            this.ratePercent = 0;
            this.amount = 0;
            this.serviceDate = DateTime.Now;
            this.salesTaxCode = null;
            this.other1 = null;
            this.other2 = null;
            this.qbLoaded = "Y";
            this.locationId = null;
            this.locatorId = null;
            this.creditMemo = creditMem;
            this.qbLineId = itemId;
        }

        /// <summary>
        /// Identical starting values to the string-operation constructor; only the type of oper
        /// passed to the base differs.
        /// </summary>
        public CCreditMemoItem(string creditMem, string itemId, Interop.QBFC12.ENTxnEventOperation oper)
            : base("CreditMemoItem", oper)
        {
            this.inventoryItem = null;
            this.lineId = itemId;
            this.desc = null;
            this.quantity = 1;
            this.unitOfMeasureSet = "NONE";
            this.unitOfMeasure = "NONE";
            this.conversionRatio = 1;
            this.rate = 0;
            this.ratePercent = 0;
            this.amount = 0;
            this.serviceDate = DateTime.Now;
            this.salesTaxCode = null;
            this.other1 = null;
            this.other2 = null;
            this.qbLoaded = "Y";
            this.locationId = null;
            this.locatorId = null;
            this.creditMemo = creditMem;
            this.qbLineId = itemId;
        }

        /// <summary>
        /// Leaves the parent memo id, lineId and qbLineId null, so these must be filled before the
        /// line can be tied to a memo.
        /// </summary>
        public CCreditMemoItem()
                                : base("CreditMemoItem")
        {
            this.inventoryItem = null;
            this.lineId = null;
            this.desc = null;
            this.quantity = 1;
            this.unitOfMeasureSet = "NONE";
            this.unitOfMeasure = "NONE";
            this.conversionRatio = 1;
            this.rate = 0;
            this.ratePercent = 0;
            this.amount = 0;
            this.serviceDate = DateTime.Now;
            this.salesTaxCode = null;
            this.other1 = null;
            this.other2 = null;
            this.qbLoaded = "Y";
            this.locationId = null;
            this.locatorId = null;
            this.creditMemo = null;
            this.qbLineId = null;
        }

        private string creditmemO
        {
            get
            {
                return this.creditMemo;
            }
        }

        private string qblineiD
        {
            get
            {
                return this.qbLineId;
            }
        }
    }
}
