/*
 * Holds an inventory adjustment header as public fields on CDataEntity. Its id lives in the
 * private qbListId, which the public qbListID property can read and write and the private QBListID
 * property can read. ToString labels the adjustment by its reference number.
 */
namespace DataEntities
{

    using System;
    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryAdjustment : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public string WorkPointID;
        public string account;
        public string refNumber;
        public DateTime adjustmentDate;
        public string memo;
        public ValueType LocationID;
        public string customer;
        public DateTime dateLoadedToQB;
        public string QBLoaded;
        private string qbListId;

        /// <summary>
        /// qbListID and QBListID differ only in letter case. Both read the same field, and only
        /// this one can change it.
        /// </summary>
        public string qbListID
        {
            get { return this.qbListId; }
            set { qbListId = value; }
        }

        /// <summary>
        /// A refNumber of "A12" gives "inventory adjustment #A12". A null or empty refNumber gives
        /// the "no reference number" text.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.refNumber))
                return "inventory adjustment with no reference number";
            else
                return "inventory adjustment #" + this.refNumber;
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
