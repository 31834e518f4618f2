/*
 * Holds one credit card transaction as public fields on a class derived from CDataEntity, which
 * passes the entity name "CreditCard" to the base constructor. The two-argument constructor stores
 * the given transaction id in both listId and the private qbListId, along with the operation text.
 * The parameterless constructor leaves both ids null. In both constructors, dates start at the
 * time of construction, the amount at zero and QBLoaded at "Y". ToString builds a short label from
 * the card type and reference number.
 */
namespace DataEntities
{

    [System.Runtime.InteropServices.ComVisible(false)]
    public class CCreditCard : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public int txnNumber;
        public System.DateTime creditCardDate;
        public double amount;
        public string refNumber;
        public string payeeEntity;
        public string creditCardType;
        public string QBLoaded;
        public System.ValueType locationId;
        public string editSequence;
        /// <summary>
        /// Assigned only by the constructors and read back only through the private QBListID
        /// property.
        /// </summary>
        private string qbListId;

        // Methods.
        public CCreditCard(string txnId, string oper)
                             : base("CreditCard", oper)
        {
            this.listId = txnId;
            // timeCreated and creditCardDate each take their own DateTime.Now reading, so they can
            // differ by a few ticks.
            this.timeCreated = System.DateTime.Now;
            this.txnNumber = 0;
            this.creditCardDate = System.DateTime.Now;
            this.amount = 0;
            this.refNumber = null;
            this.payeeEntity = null;
            this.creditCardType = null;
            this.QBLoaded = "Y";
            this.locationId = null;
            this.editSequence = null;
            this.qbListId = txnId;
        }

        public CCreditCard()
                            : base("CreditCard")
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.txnNumber = 0;
            this.creditCardDate = System.DateTime.Now;
            this.amount = 0;
            this.refNumber = null;
            this.payeeEntity = null;
            this.creditCardType = null;
            this.QBLoaded = "Y";
            this.locationId = null;
            this.editSequence = null;
            this.qbListId = null;
        }

        /// <summary>
        /// creditCardType is lowered, and is treated as empty when the type has not been set.
        /// </summary>
        public override string ToString()
        {
            // With refNumber "1001" and creditCardType "Visa" this gives "credit card visa #1001".
            // A null or empty refNumber switches to the "with no reference number" form. A null
            // type leaves two spaces after "credit card" in either form.
            if (string.IsNullOrEmpty(this.refNumber))
                return "credit card " + (this.creditCardType ?? string.Empty).ToLower() + " with no reference number";
            else
                return "credit card " + (this.creditCardType ?? string.Empty).ToLower() + " #" + this.refNumber;
        }

        private string QBListID
        {
            get
            {
                return this.qbListId;
            }
        }
    }
}
