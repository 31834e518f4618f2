/*
 * Holds one inventory item record as plain public fields and passes the name "InventoryDetails" to
 * the CDataEntity base. Every constructor sets the same defaults: null strings, zero numbers,
 * false flags, unitOfMeasureSet "NONE" and timeCreated at the current local time. The constructors
 * differ only in whether an operation goes to the base and whether the private qbListId key is
 * filled. ToString builds a readable label from operType, itemType and fullName. prepareDeleteCmd
 * rewrites a caller's ODBC command into a DELETE keyed on qbListId, so an item built without a key
 * binds a null key.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryItem : CDataEntity
    {
        /// <summary>
        /// Every constructor leaves this public id null. The key that prepareDeleteCmd uses is the
        /// separate private qbListId, and no code here copies one into the other.
        /// </summary>
        public String listId;
        public DateTime timeCreated;
        public String name;
        public String fullName;
        public Boolean isActive;
        public String itemType;
        public String parent;
        public Int32 sublevel;
        public String manufacturerPartNumber;
        public String unitOfMeasureSet;
        public Boolean isTaxIncluded;
        public String salesTaxCode;
        public String salesDesc;
        public Double salesPrice;
        public String incomeAccount;
        public String purchaseDesc;
        public Double purchaseCost;
        public String purchaseTaxCode;
        public String cogsAccount;
        public String prefVendor;
        public String assetAccount;
        public String editSequence;
        public String expenseAccount;
        public Double reorderPoint;
        public Double totalQuantityOnHand;
        public Double averageCost;
        public Double totalQuantityOnOrder;
        public Double totalQuantityOnSalesOrder;
        public Double purchaseCostOnHandheld;

        /// <summary>
        /// Key bound into the delete command. It is filled only by constructors that take a
        /// qbListId argument and is otherwise null; outside the constructors it is read only
        /// through the private QBListID getter.
        /// </summary>
        private String qbListId;

        /// <summary>
        /// Hands the operation to the base as a string. The field defaults match the other
        /// constructors, and the key comes from the argument.
        /// </summary>
        public CInventoryItem(String qbListId, string oper) : base("InventoryDetails", oper)
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            fullName = null;
            isActive = false;
            itemType = null;
            parent = null;
            sublevel = 0;
            manufacturerPartNumber = null;
            // Starts as the literal "NONE" rather than null, the same marker the receipt and
            // invoice line classes use for their unit fields.
            unitOfMeasureSet = "NONE";
            isTaxIncluded = false;
            salesTaxCode = null;
            salesDesc = null;
            salesPrice = 0;
            incomeAccount = null;
            purchaseDesc = null;
            purchaseCost = 0;
            purchaseTaxCode = null;
            cogsAccount = null;
            prefVendor = null;
            assetAccount = null;
            editSequence = null;
            expenseAccount = null;
            reorderPoint = 0;
            totalQuantityOnHand = 0;
            averageCost = 0;
            totalQuantityOnOrder = 0;
            totalQuantityOnSalesOrder = 0;
            purchaseCostOnHandheld = 0;
            this.qbListId = qbListId;
        }

        /// <summary>
        /// Same defaults as the string-operation constructor, but the operation is the interop
        /// list-event enum.
        /// </summary>
        public CInventoryItem(String qbListId, Interop.QBFC12.ENListEventOperation oper) : base("InventoryDetails", oper)
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            fullName = null;
            isActive = false;
            itemType = null;
            parent = null;
            sublevel = 0;
            manufacturerPartNumber = null;
            unitOfMeasureSet = "NONE";
            isTaxIncluded = false;
            salesTaxCode = null;
            salesDesc = null;
            salesPrice = 0;
            incomeAccount = null;
            purchaseDesc = null;
            purchaseCost = 0;
            purchaseTaxCode = null;
            cogsAccount = null;
            prefVendor = null;
            assetAccount = null;
            editSequence = null;
            expenseAccount = null;
            reorderPoint = 0;
            totalQuantityOnHand = 0;
            averageCost = 0;
            totalQuantityOnOrder = 0;
            totalQuantityOnSalesOrder = 0;
            purchaseCostOnHandheld = 0;
            this.qbListId = qbListId;
        }

        /// <summary>
        /// Takes an operation without a key, so qbListId stays null and a later delete command
        /// binds null.
        /// </summary>
        public CInventoryItem(Interop.QBFC12.ENListEventOperation oper) : base("InventoryDetails", oper)
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            fullName = null;
            isActive = false;
            itemType = null;
            parent = null;
            sublevel = 0;
            manufacturerPartNumber = null;
            unitOfMeasureSet = "NONE";
            isTaxIncluded = false;
            salesTaxCode = null;
            salesDesc = null;
            salesPrice = 0;
            incomeAccount = null;
            purchaseDesc = null;
            purchaseCost = 0;
            purchaseTaxCode = null;
            cogsAccount = null;
            prefVendor = null;
            assetAccount = null;
            editSequence = null;
            expenseAccount = null;
            reorderPoint = 0;
            totalQuantityOnHand = 0;
            averageCost = 0;
            totalQuantityOnOrder = 0;
            totalQuantityOnSalesOrder = 0;
            purchaseCostOnHandheld = 0;
            qbListId = null;
        }

        /// <summary>
        /// Passes only the table name to the base, with no operation, but still keeps the supplied
        /// key.
        /// </summary>
        public CInventoryItem(String qbListId) : base("InventoryDetails")
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            fullName = null;
            isActive = false;
            itemType = null;
            parent = null;
            sublevel = 0;
            manufacturerPartNumber = null;
            unitOfMeasureSet = "NONE";
            isTaxIncluded = false;
            salesTaxCode = null;
            salesDesc = null;
            salesPrice = 0;
            incomeAccount = null;
            purchaseDesc = null;
            purchaseCost = 0;
            purchaseTaxCode = null;
            cogsAccount = null;
            prefVendor = null;
            assetAccount = null;
            editSequence = null;
            expenseAccount = null;
            reorderPoint = 0;
            totalQuantityOnHand = 0;
            averageCost = 0;
            totalQuantityOnOrder = 0;
            totalQuantityOnSalesOrder = 0;
            purchaseCostOnHandheld = 0;
            this.qbListId = qbListId;
        }

        public CInventoryItem() : base("InventoryDetails")
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            fullName = null;
            isActive = false;
            itemType = null;
            parent = null;
            sublevel = 0;
            manufacturerPartNumber = null;
            unitOfMeasureSet = "NONE";
            isTaxIncluded = false;
            salesTaxCode = null;
            salesDesc = null;
            salesPrice = 0;
            incomeAccount = null;
            purchaseDesc = null;
            purchaseCost = 0;
            purchaseTaxCode = null;
            cogsAccount = null;
            prefVendor = null;
            assetAccount = null;
            editSequence = null;
            expenseAccount = null;
            reorderPoint = 0;
            totalQuantityOnHand = 0;
            averageCost = 0;
            totalQuantityOnOrder = 0;
            totalQuantityOnSalesOrder = 0;
            purchaseCostOnHandheld = 0;
            qbListId = null;
        }

        /// <summary>
        /// Checks in this order: a delete operation wins, then an empty type gives "", then a
        /// recognised type with a non-empty fullName gives a prefixed label. A recognised type with
        /// an empty fullName falls through to "".
        /// </summary>
        public override String ToString()
        {
            // Tested before anything else, so a deleted item is labelled even when itemType and
            // fullName were never filled.
            switch (operType)
            {
                case ENOperationType.enDelete:
                    return "deleted item";
            }

            // Guard needed because the branches below call Equals on itemType, which would throw
            // on null.
            if (String.IsNullOrEmpty(itemType))
            {
                return "";
            }

            // Equals is an ordinal, case-sensitive match. For example, itemType "InventoryPart"
            // with fullName "Widget" yields "inventory item Widget", while "service" (lower case)
            // lands in the unknown-item branch.
            if (itemType.Equals("Service"))
            {
                if (!String.IsNullOrEmpty(fullName))
                {
                    return "service item " + fullName;
                }
            }else if (itemType.Equals("InventoryPart"))
            {
                if (!String.IsNullOrEmpty(fullName))
                {
                    return "inventory item " + fullName;
                }
            }else if (itemType.Equals("InventoryAssembly"))
            {
                if (!String.IsNullOrEmpty(fullName))
                {
                    return "inventory assembly item " + fullName;
                }
            }else if (itemType.Equals("OtherCharge")) {
                if (!String.IsNullOrEmpty(fullName))
                {
                    return "other charge item " + fullName;
                }
            } else {
                if (!String.IsNullOrEmpty(fullName))
                {
                    return "unknown item " + fullName;
                }
            }

            return "";
        }

        String QBListID
        {
            get
            {
                return qbListId;
            }
        }

        /// <summary>
        /// Returns null without touching anything when no command is supplied. Otherwise it
        /// replaces the command's text and parameters and returns the same object for the caller to
        /// run.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
            {
                return null;
            }

            // Clearing first stops parameters left from an earlier use of the same command object
            // from being bound alongside the key.
            cmdToUse.Parameters.Clear();

            cmdToUse.CommandText =
                "DELETE FROM \"" + "InventoryDetails" + "\" " +
                "WHERE QBListID = :qbListID ;";

            // The cast to object lets a null qbListId be added as a parameter value without a
            // compile-time type choice.
            cmdToUse.Parameters.AddWithValue("qbListID", (object)qbListId);

            return cmdToUse;
        }
    }
}
