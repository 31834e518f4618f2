/*
 * Holds the price, cost, conversion ratio and role flags for one inventory item in one unit of
 * measure, and passes the name "InventoryPricing" to the CDataEntity base. The three identifying
 * strings (item, unit set, unit) are private, set only by constructors and read through private
 * getters. Once an object exists, its item and unit key cannot be changed from outside, while the
 * prices, flags and ratio stay public and writable. Each constructor starts all four role flags
 * false, both amounts at zero and conversionRatio at 1.
 */
using System;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryItemPricing : CDataEntity
    {
        public Boolean baseUnit;
        public Boolean sellingUnit;
        public Boolean purchasingUnit;
        public Boolean shippingUnit;
        public Double salesPrice;
        public Double purchaseCost;
        public Double conversionRatio;

        /// <summary>
        /// Together with unitOfMeasureSet and unitOfMeasure, this names the item and unit the row
        /// describes. All three are null when the parameterless or operation-only constructor is
        /// used.
        /// </summary>
        private String inventoryItem;
        private String unitOfMeasureSet;
        private String unitOfMeasure;

        /// <summary>
        /// The only constructor that sets both the identifying key and an operation for the base.
        /// </summary>
        public CInventoryItemPricing(String inventoryItem, String unitOfMeasureSet, String unitOfMeasure, Interop.QBFC12.ENListEventOperation oper) : base("InventoryPricing", oper)
        {
            baseUnit = false;
            sellingUnit = false;
            purchasingUnit = false;
            shippingUnit = false;
            salesPrice = 0;
            purchaseCost = 0;
            // Defaults to 1, not 0, here and in the receipt and invoice line classes.
            conversionRatio = 1;
            this.inventoryItem = inventoryItem;
            this.unitOfMeasureSet = unitOfMeasureSet;
            this.unitOfMeasure = unitOfMeasure;
        }

        /// <summary>
        /// Takes an operation but no key, so all three identifying strings stay null.
        /// </summary>
        public CInventoryItemPricing(Interop.QBFC12.ENListEventOperation oper) : base("InventoryPricing", oper)
        {
            baseUnit = false;
            sellingUnit = false;
            purchasingUnit = false;
            shippingUnit = false;
            salesPrice = 0;
            purchaseCost = 0;
            conversionRatio = 1;
            inventoryItem = null;
            unitOfMeasureSet = null;
            unitOfMeasure = null;
        }

        public CInventoryItemPricing(String inventoryItem, String unitOfMeasureSet, String unitOfMeasure) : base("InventoryPricing")
        {
            baseUnit = false;
            sellingUnit = false;
            purchasingUnit = false;
            shippingUnit = false;
            salesPrice = 0;
            purchaseCost = 0;
            conversionRatio = 1;
            this.inventoryItem = inventoryItem;
            this.unitOfMeasureSet = unitOfMeasureSet;
            this.unitOfMeasure = unitOfMeasure;
        }

        public CInventoryItemPricing() : base("InventoryPricing")
        {
            baseUnit = false;
            sellingUnit = false;
            purchasingUnit = false;
            shippingUnit = false;
            salesPrice = 0;
            purchaseCost = 0;
            conversionRatio = 1;
            inventoryItem = null;
            unitOfMeasureSet = null;
            unitOfMeasure = null;
        }

        String InventoryItem
        {
            get
            {
                return inventoryItem;
            }
        }

        String UnitOfMeasureSet
        {
            get
            {
                return unitOfMeasureSet;
            }
        }

        String UnitOfMeasure
        {
            get
            {
                return unitOfMeasure;
            }
        }
    }
}
