/*
 * Holds one line of an inventory adjustment as public fields on a CDataEntity named
 * "InventoryAdjustmentItem". The id-taking constructors accept the operation as text or as an
 * ENTxnEventOperation value. They keep the parent adjustment id in the private InventoryAdjustment
 * field and store the line id in both lineId and qbLineId. All constructors start both quantities
 * at 0 and qbLoaded at "Y"; the parameterless constructor leaves the ids null.
 */
namespace DataEntities
{
    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryAdjustmentItem : CDataEntity
    {
        public string InventoryItem;
        public double OldQuantityInBaseUnit;
        public double NewQuantityInCurrentUnit;
        public double ConversionRatio;
        public string locatorId;
        public string lineId;
        public string qbLoaded;

        /// <summary>
        /// The parent adjustment id and the line id are set only in the constructors and exposed
        /// only through the private inventoryadjustment and qblineid properties.
        /// </summary>
        private string InventoryAdjustment;
        private string qbLineId;

        // Methods.
        public CInventoryAdjustmentItem(string adjustment, string itemId, string oper)
            : base("InventoryAdjustmentItem", oper)
        {
            this.InventoryItem = null;
            this.OldQuantityInBaseUnit = 0;
            this.NewQuantityInCurrentUnit = 0;
            this.locatorId = null;
            this.lineId = itemId;
            this.qbLoaded = "Y";
            this.InventoryAdjustment = adjustment;
            this.qbLineId = itemId;
        }
        /// <summary>
        /// Same starting values as the string-operation constructor; only the type of oper passed
        /// to the base differs.
        /// </summary>
        public CInventoryAdjustmentItem(string adjustment, string itemId, Interop.QBFC12.ENTxnEventOperation oper)
            : base("InventoryAdjustmentItem", oper)
        {
            this.InventoryItem = null;
            this.OldQuantityInBaseUnit = 0;
            this.NewQuantityInCurrentUnit = 0;
            this.locatorId = null;
            this.lineId = itemId;
            this.qbLoaded = "Y";
            this.InventoryAdjustment = adjustment;
            this.qbLineId = itemId;
        }

        public CInventoryAdjustmentItem()
            : base("InventoryAdjustmentItem")
        {
            this.InventoryItem = null;
            this.OldQuantityInBaseUnit = 0;
            this.NewQuantityInCurrentUnit = 0;
            this.locatorId = null;
            this.lineId = null;
            this.qbLoaded = "Y";
            this.InventoryAdjustment = null;
            this.qbLineId = null;
        }

        private string inventoryadjustment
        {
            get { return this.InventoryAdjustment; }
        }

        private string qblineid
        {
            get { return this.qbLineId; }
        }
    }
}
