/*
 * Holds one line of a credit card transaction as public fields on a CDataEntity named
 * "CreditCardItem". The three-argument constructor stores the line id in both lineID and qbLineId
 * and keeps the parent transaction id in the private CreditCard field. The parameterless
 * constructor leaves all three null. Both constructors start a line at quantity 1 and conversion
 * ratio 1, with both unit fields set to "NONE" and cost and amount at zero.
 */
namespace DataEntities
{

    [System.Runtime.InteropServices.ComVisible(false)]
    public class CCreditCardItem : CDataEntity
    {
        public string lineID;
        public string inventoryItem;
        public string desc;
        public double quantity;
        public string unitOfMeasureSet;
        public string unitOfMeasure;
        public double conversionRatio;
        public double cost;
        public double amount;
        public string customer;
        public string billableStatus;
        public System.ValueType locationId;
        public string locatorId;
        private string qbLineId;
        /// <summary>
        /// Id of the credit card transaction this line belongs to, taken from the txnId argument
        /// and read back through the private creditcarD property.
        /// </summary>
        private string CreditCard;

        // Methods.
        public CCreditCardItem(string txnId, string itemId, string oper)
                                : base("CreditCardItem", oper)
        {
            this.lineID = itemId;
            this.inventoryItem = null;
            this.desc = null;
            // quantity and conversionRatio start at 1 rather than 0, so an untouched line still
            // stands for one unit at a one-to-one ratio.
            this.quantity = 1;
            this.unitOfMeasureSet = "NONE";
            this.unitOfMeasure = "NONE";
            this.conversionRatio = 1;
            this.cost = 0;
            this.amount = 0;
            this.customer = null;
            this.billableStatus = null;
            this.locationId = null;
            this.locatorId = null;
            this.qbLineId = itemId;
            this.CreditCard = txnId;
        }

        public CCreditCardItem()
            : base("CreditCardItem")
        {
            this.lineID = null;
            this.inventoryItem = null;
            this.desc = null;
            this.quantity = 1;
            this.unitOfMeasureSet = "NONE";
            this.unitOfMeasure = "NONE";
            this.conversionRatio = 1;
            this.cost = 0;
            this.amount = 0;
            this.customer = null;
            this.billableStatus = null;
            this.locationId = null;
            this.locatorId = null;
            this.qbLineId = null;
            this.CreditCard = null;
        }

        /// <summary>
        /// Read-only access to the parent transaction id; nothing in this class changes CreditCard
        /// after construction.
        /// </summary>
        private string creditcarD
        {
            get
            {
                return this.CreditCard;
            }

        }

        private string qbLineiD
        {
            get
            {
                return this.qbLineId;
            }
        }
    }
}
