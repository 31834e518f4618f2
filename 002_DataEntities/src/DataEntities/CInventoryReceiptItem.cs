/*
 * Holds one line of an inventory receipt and passes the name "InventoryReceiptItem" to the
 * CDataEntity base. The keyed constructor stores the parent transaction id in the private
 * inventoryReceipt and the line id in both the public lineID and the private qbLineId. The
 * parameterless constructor leaves these null. Both start quantity and conversionRatio at 1 and
 * both unit fields at "NONE".
 */
using System;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryReceiptItem : CDataEntity
    {
        public String lineID;
        public String inventoryItem;
        public String desc;
        public Double quantity;
        public String unitOfMeasureSet;
        public String unitOfMeasure;
        public Double conversionRatio;
        public Double cost;
        public Double amount;
        public String customer;
        public String billableStatus;
        public String account;
        public String salesTaxCode;

        /// <summary>
        /// locationId, locatorId and itemNumber are not assigned by either constructor, so they
        /// keep the C# defaults of null.
        /// </summary>
        public System.ValueType locationId;
        public String locatorId;
        public String itemNumber;

        /// <summary>
        /// Private keys linking this line to its receipt. They are read only through the oddly
        /// cased getters qbLineiD and inventoryReceipT below.
        /// </summary>
        private String qbLineId;
        private String inventoryReceipt;

        /// <summary>
        /// itemId fills both lineID and qbLineId; txnId fills only the private parent link.
        /// </summary>
        public CInventoryReceiptItem(String txnId, String itemId, string oper) : base("InventoryReceiptItem", oper)
        {
            lineID = itemId;
            inventoryItem = null;
            desc = null;
            quantity = 1;
            unitOfMeasureSet = "NONE";
            unitOfMeasure = "NONE";
            conversionRatio = 1;
            cost = 0;
            amount = 0;
            customer = null;
            billableStatus = null;
            account = null;
            salesTaxCode = null;
            qbLineId = itemId;
            inventoryReceipt = txnId;
        }

        public CInventoryReceiptItem() : base("InventoryReceiptItem")
        {
            lineID = null;
            inventoryItem = null;
            desc = null;
            quantity = 1;
            unitOfMeasureSet = "NONE";
            unitOfMeasure = "NONE";
            conversionRatio = 1;
            cost = 0;
            amount = 0;
            customer = null;
            billableStatus = null;
            account = null;
            salesTaxCode = null;
            qbLineId = null;
            inventoryReceipt = null;
        }

        String inventoryReceipT
        {
            get
            {
                return inventoryReceipt;
            }
        }

        String qbLineiD
        {
            get
            {
                return qbLineId;
            }
        }
    }
}
