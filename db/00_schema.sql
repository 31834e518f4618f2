-- Tables of the stand-in for the SQL Anywhere database (owner/database DBA), loaded by db/start.sh.
-- Entity tables of 002: a public field is a column, the non-public properties are the row's key.
-- Other tables and columns: as the given SQL of IMDesktop (007), the sync service (006) and the MobiLink
-- scripts (009, 012) use them.

CREATE TABLE "Account" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "Parent" varchar(255),
  "Sublevel" int,
  "AccountType" varchar(255),
  "AccountNumber" varchar(255),
  "BankNumber" varchar(255),
  "Desc" text,
  "Balance" double,
  "TotalBalance" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Address" (
  "ListID" varchar(255),
  "Addr1" varchar(255),
  "Addr2" varchar(255),
  "Addr3" varchar(255),
  "Addr4" varchar(255),
  "Addr5" varchar(255),
  "City" varchar(255),
  "State" varchar(255),
  "PostalCode" varchar(255),
  "Country" varchar(255),
  "Note" text,
  "CustomerShipTo" varchar(255),
  "Name" varchar(255),
  "IsDefault" tinyint,
  "TimeModified" datetime(3),
  UNIQUE KEY ("ListID")
);

CREATE TABLE "BuildAssembly" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "EditSequence" varchar(255),
  "InventoryAssembly" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "Memo" text,
  "QBLoaded" varchar(255),
  "QuantityToBuild" double,
  "RefNumber" varchar(255),
  "sync_date" datetime(3),
  "BuildAssemblyDate" datetime(3),
  "IsPending" tinyint,
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "BuildAssemblyItem" (
  "LineID" varchar(255),
  "BuildAssembly" varchar(255),
  "InventoryItem" varchar(255),
  "QuantityNeeded" double,
  "LocationID" int,
  "LocatorID" varchar(255),
  "sync_date" datetime(3),
  "TimeModified" datetime(3),
  UNIQUE KEY ("LineID")
);

CREATE TABLE "Charge" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "EditSequence" varchar(255),
  "Customer" varchar(255),
  "ChargeDate" datetime(3),
  "RefNumber" varchar(255),
  "InventoryItem" varchar(255),
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Rate" double,
  "Amount" double,
  "BalanceRemaining" double,
  "ArAccount" varchar(255),
  "Desc" text,
  "BilledDate" datetime(3),
  "DueDate" datetime(3),
  "IsPaid" tinyint,
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Check" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "CheckDate" datetime(3),
  "Amount" double,
  "RefNumber" varchar(255),
  "PayeeEntity" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "EditSequence" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "CheckItem" (
  "ChecK" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Cost" double,
  "Amount" double,
  "Customer" varchar(255),
  "BillableStatus" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("ChecK", "QBLineID")
);

CREATE TABLE "Class" (
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "EditSequence" varchar(255),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "Parent" varchar(255),
  "Sublevel" int,
  "TimeModified" datetime(3),
  UNIQUE KEY ("ListID")
);

CREATE TABLE "Company" (
  "ListID" varchar(255),
  "CompanyName" varchar(255),
  "LegalCompanyName" varchar(255),
  "WebSite" varchar(255),
  "Phone" varchar(255),
  "Fax" varchar(255),
  "Email" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("ListID")
);

CREATE TABLE "Config" (
  "Name" varchar(255) NOT NULL,
  "Value" varchar(255),
  "ConfigType" varchar(255),
  "TimeModified" datetime(3),
  "SectionName" varchar(255),
  "NameToShow" varchar(255),
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("Name")
);

CREATE TABLE "CreditCard" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "CreditCardDate" datetime(3),
  "Amount" double,
  "RefNumber" varchar(255),
  "PayeeEntity" varchar(255),
  "CreditCardType" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "EditSequence" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "CreditCardItem" (
  "CreditCard" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Cost" double,
  "Amount" double,
  "Customer" varchar(255),
  "BillableStatus" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("CreditCard", "QBLineID")
);

CREATE TABLE "CreditMemo" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Class" varchar(255),
  "TxnNumber" int,
  "Customer" varchar(255),
  "ArAccount" varchar(255),
  "CreditMemoDate" datetime(3),
  "RefNumber" varchar(255),
  "BillAddress" varchar(255),
  "ShipAddress" varchar(255),
  "IsPending" tinyint,
  "PoNumber" varchar(255),
  "Term" varchar(255),
  "DueDate" datetime(3),
  "SalesRep" varchar(255),
  "FOB" varchar(255),
  "ShipDate" datetime(3),
  "ShipMethod" varchar(255),
  "Subtotal" double,
  "ItemSalesTax" varchar(255),
  "SalesTaxPercentage" double,
  "SalesTaxTotal" double,
  "TotalAmount" double,
  "CreditRemaining" double,
  "Memo" text,
  "CustomerMsg" text,
  "IsToBePrinted" tinyint,
  "IsToBeEmailed" tinyint,
  "CustomerSalesTaxCode" varchar(255),
  "Other" text,
  "QBLoaded" varchar(255),
  "LocationID" int,
  "EditSequence" varchar(255),
  "IsTaxIncluded" tinyint,
  "TimeModified" datetime(3),
  "IsDeleted" tinyint DEFAULT 0,
  "SystemUser" varchar(255),
  "WorkPointID" varchar(255),
  "sync_date" datetime(3) DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "CreditMemoItem" (
  "CreditMemo" varchar(255),
  "QBLineID" varchar(255),
  "InventoryItem" varchar(255),
  "LineID" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Rate" double,
  "RatePercent" double,
  "Amount" double,
  "ServiceDate" datetime(3),
  "SalesTaxCode" varchar(255),
  "Other1" varchar(255),
  "Other2" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "ItemNumber" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("CreditMemo", "QBLineID")
);

CREATE TABLE "Customer" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "Parent" varchar(255),
  "Sublevel" int,
  "CompanyName" varchar(255),
  "Salutation" varchar(255),
  "FirstName" varchar(255),
  "MiddleName" varchar(255),
  "LastName" varchar(255),
  "BillAddress" varchar(255),
  "Phone" varchar(255),
  "AltPhone" varchar(255),
  "Fax" varchar(255),
  "Email" varchar(255),
  "Contact" varchar(255),
  "AltContact" varchar(255),
  "CustomerType" varchar(255),
  "Term" varchar(255),
  "SalesRep" varchar(255),
  "SalesTaxCode" varchar(255),
  "ItemSalesTax" varchar(255),
  "ResaleNumber" varchar(255),
  "AccountNumber" varchar(255),
  "CreditLimit" double,
  "PreferredPaymentMethod" varchar(255),
  "JobStatus" varchar(255),
  "JobStartDate" datetime(3),
  "JobProjectedEndDate" datetime(3),
  "JobEndDate" datetime(3),
  "JobDesc" text,
  "JobType" varchar(255),
  "Notes" text,
  "PriceLevel" varchar(255),
  "ShipAddress" varchar(255),
  "EditSequence" varchar(255),
  "IsDeleted" tinyint,
  "SalesTaxCountry" varchar(255),
  "TimeModified" datetime(3),
  "EditSequenceOnHandheld" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LastModifiedLocationID" int,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "CustomerType" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "Parent" varchar(255),
  "Sublevel" int,
  "IsDeleted" tinyint,
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "SalesRep" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "Salutation" varchar(255),
  "FirstName" varchar(255),
  "MiddleName" varchar(255),
  "LastName" varchar(255),
  "Addr1" varchar(255),
  "Addr2" varchar(255),
  "Addr3" varchar(255),
  "Addr4" varchar(255),
  "Addr5" varchar(255),
  "City" varchar(255),
  "State" varchar(255),
  "PostalCode" varchar(255),
  "Phone" varchar(255),
  "Mobile" varchar(255),
  "Pager" varchar(255),
  "PagerPIN" varchar(255),
  "AltPhone" varchar(255),
  "Fax" varchar(255),
  "SSN" varchar(255),
  "Email" varchar(255),
  "Type" varchar(255),
  "Gender" varchar(255),
  "HiredDate" datetime(3),
  "ReleasedDate" datetime(3),
  "BirthDate" datetime(3),
  "AccountNumber" varchar(255),
  "Notes" text,
  "BillingRate" varchar(255),
  "IsDeleted" tinyint,
  "TimeModified" datetime(3),
  "SalesRepEntityRef" varchar(255),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InventoryAdjustment" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "WorkPointID" varchar(255),
  "Account" varchar(255),
  "RefNumber" varchar(255),
  "AdjustmentDate" datetime(3),
  "Memo" text,
  "LocationID" int,
  "Customer" varchar(255),
  "DateLoadedToQB" datetime(3),
  "QBLoaded" varchar(255),
  "TimeModified" datetime(3),
  "SystemUser" varchar(255),
  "IsDeleted" tinyint DEFAULT 0,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InventoryAdjustmentItem" (
  "InventoryAdjustment" varchar(255),
  "QBLineID" varchar(255),
  "InventoryItem" varchar(255),
  "OldQuantityInBaseUnit" double,
  "NewQuantityInCurrentUnit" double,
  "ConversionRatio" double,
  "UnitOfMeasure" varchar(255),
  "LocatorID" varchar(255),
  "LineID" varchar(255),
  "QBLoaded" varchar(255),
  "TimeModified" datetime(3),
  "NewValue" double,
  "OldValue" double,
  "Parent" varchar(255),
  "sync_date" datetime(3),
  UNIQUE KEY ("InventoryAdjustment", "QBLineID")
);

CREATE TABLE "InventoryAssemblyLine" (
  "InventoryAssembly" varchar(255),
  "Lineid" varchar(255),
  "InventoryItem" varchar(255),
  "Quantity" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("InventoryAssembly", "Lineid")
);

CREATE TABLE "InventoryDetails" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "ItemType" varchar(255),
  "Parent" varchar(255),
  "Sublevel" int,
  "ManufacturerPartNumber" varchar(255),
  "UnitOfMeasureSet" varchar(255) DEFAULT 'NONE',
  "IsTaxIncluded" tinyint,
  "SalesTaxCode" varchar(255),
  "SalesDesc" text,
  "SalesPrice" double,
  "IncomeAccount" varchar(255),
  "PurchaseDesc" text,
  "PurchaseCost" double,
  "PurchaseTaxCode" varchar(255),
  "CogsAccount" varchar(255),
  "PrefVendor" varchar(255),
  "AssetAccount" varchar(255),
  "EditSequence" varchar(255),
  "ExpenseAccount" varchar(255),
  "ReorderPoint" double,
  "TotalQuantityOnHand" double,
  "AverageCost" double,
  "TotalQuantityOnOrder" double,
  "TotalQuantityOnSalesOrder" double,
  "PurchaseCostOnHandheld" double,
  "TimeModified" datetime(3),
  "OldPurchaseCostOnHandheld" double,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InventoryPricing" (
  "InventoryItem" varchar(255),
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "BaseUnit" tinyint,
  "SellingUnit" tinyint,
  "PurchasingUnit" tinyint,
  "ShippingUnit" tinyint,
  "SalesPrice" double,
  "PurchaseCost" double,
  "ConversionRatio" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("InventoryItem", "UnitOfMeasureSet", "UnitOfMeasure")
);

CREATE TABLE "Bin" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "Description" text,
  "IsActive" tinyint,
  "ParentSite" varchar(255),
  "IsDefaultSite" tinyint,
  "SiteAddress" varchar(255),
  "Phone" varchar(255),
  "Fax" varchar(255),
  "Email" varchar(255),
  "EditSequence" varchar(255),
  "QBLoaded" varchar(255),
  "TimeModified" datetime(3),
  "Barcode" varchar(255),
  "EditSequenceOnHandheld" varchar(255),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InventoryReceipt" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "Vendor" varchar(255),
  "ApAccount" varchar(255),
  "InventoryReceiptDate" datetime(3),
  "TotalAmount" double,
  "RefNumber" varchar(255),
  "Memo" text,
  "QBLoaded" varchar(255),
  "LocationID" int,
  "EditSequence" varchar(255),
  "BillStatus" varchar(255),
  "SalesTaxCode" varchar(255),
  "TimeModified" datetime(3),
  "SystemUser" varchar(255),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InventoryReceiptItem" (
  "InventoryReceipt" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Cost" double,
  "Amount" double,
  "Customer" varchar(255),
  "BillableStatus" varchar(255),
  "Account" varchar(255),
  "SalesTaxCode" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "ItemNumber" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("InventoryReceipt", "QBLineID")
);

CREATE TABLE "Location" (
  "QBListID" varchar(255),
  "LocationID" int NOT NULL AUTO_INCREMENT,
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "Comment" text,
  "IsActive" tinyint,
  "ParentSite" varchar(255),
  "IsDefaultSite" tinyint,
  "SiteAddress" varchar(255),
  "Phone" varchar(255),
  "Fax" varchar(255),
  "Email" varchar(255),
  "EditSequence" varchar(255),
  "TimeModified" datetime(3),
  PRIMARY KEY ("LocationID"),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Invoice" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "EditSequence" varchar(255),
  "TimeCreated" datetime(3),
  "InvoiceStatus" varchar(255),
  "TxnNumber" int,
  "Customer" varchar(255),
  "ArAccount" varchar(255),
  "Template" varchar(255),
  "InvoiceDate" datetime(3),
  "RefNumber" varchar(255),
  "BillAddress" varchar(255),
  "ShipAddress" varchar(255),
  "IsPending" tinyint,
  "IsFinanceCharge" tinyint,
  "Term" varchar(255),
  "PoNumber" varchar(255),
  "DueDate" datetime(3),
  "SalesRep" varchar(255),
  "FOB" varchar(255),
  "ShipDate" datetime(3),
  "ShipMethod" varchar(255),
  "Subtotal" double,
  "ItemSalesTax" varchar(255),
  "SalesTaxPercentage" double,
  "SalesTaxTotal" double,
  "AppliedAmount" double,
  "BalanceRemaining" double,
  "Memo" text,
  "IsPaid" tinyint,
  "CustomerMsg" text,
  "IsToBePrinted" tinyint,
  "IsToBeEmailed" tinyint,
  "CustomerSalesTaxCode" varchar(255),
  "SuggestedDiscountAmount" double,
  "SuggestedDiscountDate" datetime(3),
  "Other" text,
  "QBLoaded" varchar(255),
  "LocationID" int,
  "Class" varchar(255),
  "ContainsNonInv" tinyint,
  "IsTaxIncluded" tinyint,
  "TimeModified" datetime(3),
  "IsModifiedOnHandheld" tinyint DEFAULT 0,
  "IsDeleted" tinyint DEFAULT 0,
  "SystemUser" varchar(255),
  "WorkPointID" varchar(255),
  "sync_date" datetime(3) DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "InvoiceItem" (
  "InvoicE" varchar(255),
  "QBLineID" varchar(255),
  "InventoryItem" varchar(255),
  "LineID" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Rate" double,
  "RatePercent" double,
  "Amount" double,
  "ServiceDate" datetime(3),
  "SalesTaxCode" varchar(255),
  "Other1" varchar(255),
  "Other2" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "ItemOrder" int,
  "ItemNumber" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("InvoicE", "QBLineID")
);

CREATE TABLE "ItemSalesTax" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "ItemDesc" text,
  "TaxRate" double,
  "TaxVendor" varchar(255),
  "IsDeleted" tinyint,
  "TaxType" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "JournalEntry" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "JournalEntryDate" datetime(3),
  "RefNumber" varchar(255),
  "IsAdjustment" tinyint,
  "QBLoaded" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "JournalEntryItem" (
  "JournalEntry" varchar(255),
  "LineiD" varchar(255),
  "LineType" varchar(255),
  "Account" varchar(255),
  "Amount" double,
  "Memo" text,
  "Entity" varchar(255),
  "BillableStatus" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("JournalEntry", "LineiD")
);

CREATE TABLE "LinkedTxn" (
  "ParentTxnID" varchar(255),
  "ChildTxnID" varchar(255),
  "ChildTxnType" varchar(255),
  "ChildTxnDate" datetime(3),
  "ChildRefNumber" varchar(255),
  "LinkType" varchar(255),
  "Amount" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("ParentTxnID", "ChildTxnID")
);

CREATE TABLE "Payment" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "UnusedPayment" double,
  "RefNumber" varchar(255),
  "Customer" varchar(255),
  "QBLoaded" varchar(255),
  "PaymentDate" datetime(3),
  "TimeModified" datetime(3),
  "ARAccount" varchar(255),
  "TotalAmount" double,
  "PaymentMethod" varchar(255),
  "Memo" text,
  "DepositToAccount" varchar(255),
  "IsDeleted" tinyint DEFAULT 0,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "PaymentItem" (
  "Payment" varchar(255),
  "AppliedToTransaction" varchar(255),
  "AppliedToTransactionType" varchar(255),
  "Amount" double,
  "DiscountAmount" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("Payment", "AppliedToTransaction")
);

CREATE TABLE "PaymentMethod" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "PaymentMethodType" varchar(255),
  "EditSequence" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "PriceLevel" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "Type" varchar(255),
  "FixedPercentage" double,
  "TimeModified" datetime(3),
  "IsDeleted" tinyint DEFAULT 0,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "PriceLevelItem" (
  "PriceLevel" varchar(255),
  "InventoryItem" varchar(255),
  "CustomPrice" double,
  "CustomPricePercent" double,
  "TimeModified" datetime(3),
  UNIQUE KEY ("PriceLevel", "InventoryItem")
);

CREATE TABLE "PurchaseOrder" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "PurchaseOrderStatus" varchar(255),
  "TxnNumber" int,
  "Vendor" varchar(255),
  "ShipTo" varchar(255),
  "ShipToName" varchar(255),
  "PurchaseOrderDate" datetime(3),
  "RefNumber" varchar(255),
  "VendorAddress" varchar(255),
  "VendorMsg" text,
  "ShipAddress" varchar(255),
  "Term" varchar(255),
  "DueDate" datetime(3),
  "ExpectedDate" datetime(3),
  "FOB" varchar(255),
  "TotalAmount" double,
  "IsManuallyClosed" tinyint,
  "IsFullyReceived" tinyint,
  "Memo" text,
  "Other1" varchar(255),
  "Other2" varchar(255),
  "IsApproved" tinyint,
  "VoidReason" varchar(255),
  "VoidDate" datetime(3),
  "EditSequence" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "SalesTaxCode" varchar(255),
  "ContainsNonInv" tinyint,
  "IsTaxIncluded" tinyint,
  "TimeModified" datetime(3),
  "IsDeleted" tinyint DEFAULT 0,
  "SystemUser" varchar(255),
  "sync_date" datetime(3) DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "PurchaseOrderItem" (
  "PurchaseOrder" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "ManufacturerPartNumber" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Rate" double,
  "ServiceDate" datetime(3),
  "Amount" double,
  "ReceivedQuantity" double,
  "IsManuallyClosed" tinyint,
  "Other1" varchar(255),
  "Other2" varchar(255),
  "QBLoaded" varchar(255),
  "SalesTaxCode" varchar(255),
  "LocatorID" varchar(255),
  "ItemOrder" int,
  "TimeModified" datetime(3),
  "ReceivedQuantityOnHandHeld" double,
  UNIQUE KEY ("PurchaseOrder", "QBLineID")
);

CREATE TABLE "Receipt" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "EditSequence" varchar(255),
  "Customer" varchar(255),
  "LocationID" int,
  "QBLoaded" varchar(255),
  "ReceiptDate" datetime(3),
  "RefNumber" varchar(255),
  "CustomerTaxCode" varchar(255),
  "ItemTax" varchar(255),
  "TaxPercentage" double,
  "TaxTotal" double,
  "TotalAmount" double,
  "Subtotal" double,
  "Memo" text,
  "PaymentMethod" varchar(255),
  "Check" varchar(255),
  "IsTaxIncluded" tinyint,
  "TimeModified" datetime(3),
  "IsDeleted" tinyint DEFAULT 0,
  "SystemUser" varchar(255),
  "WorkPointID" varchar(255),
  "IsModifiedOnHandheld" tinyint DEFAULT 0,
  "sync_date" datetime(3) DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "ReceiptItem" (
  "ReceipT" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasure" varchar(255),
  "UnitOfMeasureSet" varchar(255),
  "Rate" double,
  "Amount" double,
  "TaxCode" varchar(255),
  "ConversionRatio" double,
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "ItemNumber" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("ReceipT", "QBLineID")
);

CREATE TABLE "SalesOrder" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "EditSequence" varchar(255),
  "TimeCreated" datetime(3),
  "SalesOrderStatus" varchar(255),
  "TxnNumber" int,
  "Customer" varchar(255),
  "ShipTo" varchar(255),
  "Template" varchar(255),
  "SalesOrderDate" datetime(3),
  "RefNumber" varchar(255),
  "BillAddress" varchar(255),
  "ShipAddress" varchar(255),
  "Term" varchar(255),
  "PoNumber" varchar(255),
  "DueDate" datetime(3),
  "SalesRep" varchar(255),
  "FOB" varchar(255),
  "ShipDate" datetime(3),
  "ShipMethod" varchar(255),
  "Subtotal" double,
  "ItemSalesTax" varchar(255),
  "SalesTaxPercentage" double,
  "SalesTaxTotal" double,
  "TotalAmount" double,
  "IsManuallyClosed" tinyint,
  "IsFullyInvoiced" tinyint,
  "Memo" text,
  "CustomerMsg" text,
  "IsToBePrinted" tinyint,
  "IsToBeEmailed" tinyint,
  "CustomerSalesTaxCode" varchar(255),
  "Other" text,
  "LocationID" int,
  "QBLoaded" varchar(255),
  "ContainsNonInv" tinyint,
  "IsTaxIncluded" tinyint,
  "TimeModified" datetime(3),
  "IsFullyReceived" tinyint DEFAULT 0,
  "IsDeleted" tinyint DEFAULT 0,
  "EditSequenceOnHandheld" varchar(255),
  "LastModifiedLocationID" int,
  "SystemUser" varchar(255),
  "sync_date" datetime(3) DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "SalesOrderItem" (
  "SalesordeR" varchar(255),
  "QBLineID" varchar(255),
  "InventoryItem" varchar(255),
  "LineID" varchar(255),
  "Desc" text,
  "Quantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "Rate" double,
  "RatePercent" double,
  "Amount" double,
  "SalesTaxCode" varchar(255),
  "InvoicedQuantity" double,
  "IsManuallyClosed" tinyint,
  "Other1" varchar(255),
  "Other2" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "LocatorID" varchar(255),
  "ItemOrder" int,
  "ItemNumber" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("SalesordeR", "QBLineID")
);

CREATE TABLE "SalesTaxCode" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "IsTaxable" tinyint,
  "Desc" text,
  "IsDeleted" tinyint,
  "ItemPurchaseTax" varchar(255),
  "ItemSalesTax" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Term" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "TermType" varchar(255),
  "DueDays" int,
  "DiscountDays" int,
  "DiscountDayOfMonth" int,
  "DiscountPct" double,
  "IsDeleted" tinyint,
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Transfer" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "TxnNumber" int,
  "RefNumber" varchar(255),
  "QBLoaded" varchar(255),
  "LocationID" int,
  "EditSequence" varchar(255),
  "FillLocationID" int,
  "RecvLocationID" int,
  "TransferDate" datetime(3),
  "Status" varchar(255),
  "TimeModified" datetime(3),
  "LinkID" varchar(255),
  "Type" varchar(255),
  "Memo" text,
  "SystemUser" varchar(255),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "TransferItem" (
  "TransferID" varchar(255),
  "QBLineID" varchar(255),
  "LineID" varchar(255),
  "InventoryItem" varchar(255),
  "OrderQuantity" double,
  "FillQuantity" double,
  "ReceiveQuantity" double,
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "ConversionRatio" double,
  "FillLocatorID" varchar(255),
  "ReceiveLocatorID" varchar(255),
  "TimeModified" datetime(3),
  "Description" text,
  "IsResolved" tinyint DEFAULT 0,
  "Parent" varchar(255),
  UNIQUE KEY ("TransferID", "QBLineID")
);

CREATE TABLE "UnitOfMeasure" (
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "Abbreviation" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("ListID")
);

CREATE TABLE "UnitOfMeasureSet" (
  "ListID" varchar(255),
  "QBListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "Type" varchar(255),
  "TimeModified" datetime(3),
  UNIQUE KEY ("ListID")
);

CREATE TABLE "UnitOfMeasureSetItem" (
  "UnitOfMeasureSet" varchar(255),
  "UnitOfMeasure" varchar(255),
  "BaseUnit" tinyint,
  "ConversionRatio" double,
  "SellingUnit" tinyint,
  "PurchasingUnit" tinyint,
  "ShippingUnit" tinyint,
  "TimeModified" datetime(3),
  UNIQUE KEY ("UnitOfMeasureSet", "UnitOfMeasure")
);
-- The unit of measure set 'NONE' of an item that has none in the accounting host (the sync service writes 'NONE' for
-- it), with its one unit 'NONE' (an abbreviation the desktop shows as blank).
INSERT INTO "UnitOfMeasureSet" ("ListID", "Name", "IsActive") VALUES ('NONE', 'NONE', 1);
INSERT INTO "UnitOfMeasure" ("ListID", "Name", "Abbreviation") VALUES ('NONE', 'NONE', 'NONE');
INSERT INTO "UnitOfMeasureSetItem" ("UnitOfMeasureSet", "UnitOfMeasure", "BaseUnit", "ConversionRatio") VALUES ('NONE', 'NONE', 1, 1);

CREATE TABLE "Vendor" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "IsActive" tinyint,
  "CompanyName" varchar(255),
  "Salutation" varchar(255),
  "FirstName" varchar(255),
  "MiddleName" varchar(255),
  "LastName" varchar(255),
  "Addr1" varchar(255),
  "Addr2" varchar(255),
  "Addr3" varchar(255),
  "Addr4" varchar(255),
  "Addr5" varchar(255),
  "City" varchar(255),
  "State" varchar(255),
  "PostalCode" varchar(255),
  "Country" varchar(255),
  "VendorAddressNote" varchar(255),
  "NameOnCheck" varchar(255),
  "AccountNumber" varchar(255),
  "Notes" text,
  "VendorType" varchar(255),
  "Term" varchar(255),
  "CreditLimit" double,
  "VendorTaxIdent" varchar(255),
  "IsVendorEligibleFor1099" tinyint,
  "Balance" double,
  "BillingRate" varchar(255),
  "SalesTaxCode" varchar(255),
  "Fax" varchar(255),
  "Email" varchar(255),
  "TimeModified" datetime(3),
  "IsDeleted" tinyint DEFAULT 0,
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "VendorType" (
  "QBListID" varchar(255),
  "ListID" varchar(255),
  "TimeCreated" datetime(3),
  "Name" varchar(255),
  "FullName" varchar(255),
  "IsActive" tinyint,
  "Parent" varchar(255),
  "Sublevel" int,
  "TimeModified" datetime(3),
  UNIQUE KEY ("QBListID")
);

CREATE TABLE "Inventory" (
  "InventoryItem" varchar(255) NOT NULL,
  "LocationID" int NOT NULL,
  "QuantityOnHand" double DEFAULT 0,
  "QuantityOnSalesOrder" double DEFAULT 0,
  "QuantityOnOrder" double DEFAULT 0,
  "DesiredQOH" double,
  "QBLoaded" varchar(255),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "AverageCost" double,
  PRIMARY KEY ("InventoryItem", "LocationID")
);

CREATE TABLE "InventoryBin" (
  "InventoryItem" varchar(255) NOT NULL,
  "Bin" varchar(255) NOT NULL,
  "QuantityOnHand" double DEFAULT 0,
  "QuantityOnSalesOrder" double DEFAULT 0,
  "QuantityOnOrder" double DEFAULT 0,
  "AverageCost" double,
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("InventoryItem", "Bin")
);

CREATE TABLE "InventoryBarcode" (
  "Barcode" varchar(255),
  "InventoryItem" varchar(255),
  "UnitOfMeasure" varchar(255),
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3)
);

CREATE TABLE "InvoiceSignature" (
  "Invoice" varchar(255) NOT NULL,
  "SignatureCustomerName" varchar(255),
  "Signature" longblob,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("Invoice")
);

CREATE TABLE "SystemUser" (
  "ListID" varchar(255) NOT NULL,
  "Name" varchar(255),
  "Login" varchar(255),
  "Password" varchar(255),
  "IsActive" tinyint DEFAULT 1,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("ListID")
);

CREATE TABLE "SystemUserSetting" (
  "SystemUser" varchar(255) NOT NULL,
  "Setting" varchar(255) NOT NULL,
  "BoolValue" tinyint,
  "StringValue" varchar(255),
  "NumericValue" double,
  PRIMARY KEY ("SystemUser", "Setting")
);

CREATE TABLE "TransactionIncrements" (
  "Prefix" varchar(255) NOT NULL,
  "TransactionName" varchar(255) NOT NULL,
  "IncrementValue" int DEFAULT 0,
  "sync_date" datetime(3),
  PRIMARY KEY ("Prefix", "TransactionName")
);

CREATE TABLE "TransPrefix" (
  "TransPrefixID" int NOT NULL AUTO_INCREMENT,
  "TransPrefix" varchar(255),
  "LocationID" int,
  "WorkPointID" varchar(255),
  "Comment" text,
  PRIMARY KEY ("TransPrefixID")
);

CREATE TABLE "WorkPoint" (
  "ListID" varchar(255) NOT NULL,
  "Name" varchar(255),
  "IsActive" tinyint DEFAULT 1,
  "DBSize" int,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "TimeModified" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  "DBRemoteID" varchar(255),
  "Comment" text,
  "OS" varchar(255),
  "OSVersion" varchar(255),
  "QBLoaded" varchar(255),
  PRIMARY KEY ("ListID")
);

CREATE TABLE "WhoActive" (
  "WorkPoint" varchar(255),
  "SystemUser" varchar(255),
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3)
);

CREATE TABLE "SystemMessage" (
  "SystemMessageID" int NOT NULL AUTO_INCREMENT,
  "WorkPointID" varchar(255),
  "Type" varchar(255),
  "SystemMessage" text,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("SystemMessageID")
);

CREATE TABLE "AUTHSTATUS" (
  "device_id" varchar(128) NOT NULL,
  "status" varchar(64),
  "status_comment" varchar(255),
  PRIMARY KEY ("device_id")
);

CREATE TABLE "svs_timestamp" (
  "action" varchar(64) NOT NULL,
  "stmp_type" varchar(16) NOT NULL,
  "stmp_value" datetime(3),
  PRIMARY KEY ("action", "stmp_type")
);

CREATE TABLE "symenia_timestamp" (
  "action" varchar(64) NOT NULL,
  "stmp_type" varchar(16) NOT NULL,
  "stmp_value" datetime(3),
  PRIMARY KEY ("action", "stmp_type")
);

CREATE TABLE "InventoryReceiptLinkedPurchaseOrder" (
  "InventoryReceipt" varchar(255) NOT NULL,
  "PurchaseOrder" varchar(255) NOT NULL,
  PRIMARY KEY ("InventoryReceipt", "PurchaseOrder")
);

-- The items a handheld may take back (w_returnable_items).
CREATE TABLE "ReturnableItem" (
  "InventoryItem" varchar(255) NOT NULL,
  "TimeCreated" datetime(3) DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY ("InventoryItem")
);

-- SQL Anywhere's one-row table.
CREATE TABLE "DUMMY" ("dummy_col" int NOT NULL);
INSERT INTO "DUMMY" VALUES (0);

-- The main site; handheld sites get the following ids.
INSERT INTO "Location" ("LocationID", "Name", "IsActive", "IsDefaultSite") VALUES (1, 'Main', 1, 1);

-- Config rows the sync service updates on start (licence functionality and edition, QBXML versions).
INSERT INTO "Config" ("Name", "ConfigType") VALUES ('Functionality', 'string'), ('TorteNiaVersion', 'string'),
  ('QBXMLVersion', 'string'), ('QBXMLVersionMAX', 'string');
-- The settings the programs read, each with the value they take while its row is missing (for a setting IMDesktop's
-- settings window shows, the value the window shows; '' where the code reads "not set"). InstallationDate is not
-- here: the first download adds it ("on existing skip"). Nor are the settings a missing row leaves at the default the
-- code takes (Adjustment.Account, Manager.Approval.Adjustment, QB.Multi.Location.Available/Enabled,
-- QB.Track.Bin.Locations: not set, false), which the settings window and the sync service add when they are set.
INSERT INTO "Config" ("Name", "Value", "ConfigType") VALUES
  ('Generate.Barcode', 'true', 'boolean'), ('Manager.Approval.Adjustment.Main', '', 'boolean'),
  ('Manager.Approval.Adjustment.Mobile', '', 'boolean'), ('AllItemAvailableOnAllLocations', 'true', 'boolean'),
  ('NotReassignTransactions', 'true', 'boolean'), ('Take.Customers.Signature', 'true', 'boolean'),
  ('Customers.Signature.Mandatory', 'true', 'boolean'), ('Pack.Order', 'false', 'boolean'),
  ('Pack.Paid.Invoice', 'false', 'boolean'), ('Pack.Paid.Invoice.Not.Older.Than', '', 'days'),
  ('Pack.Sales.Receipt', 'false', 'boolean'), ('Pack.Sales.Receipt.Not.Older.Than', '', 'days'),
  ('Pack.All', 'false', 'boolean'), ('Keep.SalesRep.After.Editing', 'false', 'boolean'),
  ('Description.On.Transactions', '', 'string'), ('Download.Data.From.QB.While.HH.Syhch', 'true', 'boolean'),
  ('Download.Credit.Memos.And.Payments.In.Recovery', 'false', 'boolean'), ('Transactions.Recovery.Period', '', 'string'),
  ('HF.Tracking.Serial.Or.Lot', 'None', 'string'), ('QB.Tracking.Serial.Or.Lot', 'None', 'string'),
  ('Warn.On.Problem.With.Item.Number', 'true', 'boolean'), ('Backup.Path', '', 'string'),
  ('Bin.Label.Size', 'Normal', 'string'), ('Item.Label.Size', 'Normal', 'string'), ('Invoice.Format', '', 'string'),
  ('Inventory.Assembly.Lines.Are.Downloaded', 'false', 'string'),
  ('Download.Total.Quantity.After.Transaction', 'false', 'string'), ('Classes.Are.Downloaded', 'false', 'string'),
  ('PreferChangesOnHandheldSalesOrder', 'false', 'string'), ('IsSalesTaxEnabled', 'false', 'string'),
  ('Is.Tax.Included.By.Default', 'false', 'string'), ('QuickBooksCountry', '', 'string'),
  ('QuickBooksProductName', '', 'string'), ('Report.SaveControlInformation', 'false', 'string');
