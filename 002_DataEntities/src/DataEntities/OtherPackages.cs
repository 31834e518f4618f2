/*
 * Defines record classes for payments, price levels, purchase orders, sales receipts, sales
 * orders, their line items and linked transactions. Each class passes a name and an operation code
 * to the CDataEntity base. Public fields hold the column values, while private read-only
 * properties expose the identifying ids. CPurchaseOrder's update builder shows how the two groups
 * are used: non-null public fields become SET assignments, and non-public properties become the
 * WHERE clause. Six classes override delete handling with an UPDATE that sets IsDeleted = 1 on the
 * row matching QBListID, so those rows stay in the table.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Reflection;
using System.Collections;

namespace DataEntities
{
	/// <summary>
	/// Linked-transaction record tying a parent transaction id to a child one. Both ids sit in
	/// private fields behind private getters rather than in public fields.
	/// </summary>
	public class CLinkedTxn : CDataEntity
	{
		public string childTxnType;
		public DateTime childTxnDate;
		public string childRefNumber;
		public string linkType;
		public double amount;
		private string parentTxnId;
		private string childTxnId;

		/// <summary>
		/// Both two-id constructors set the same defaults: child type "NONE", link type "AMTTYPE",
		/// amount 0 and the child date set to the current local time. They differ only in whether
		/// the operation arrives as a string or as a QBFC12 transaction-event enum.
		/// </summary>
		public CLinkedTxn(string parentTxn,
					 string childTxn,
					       string oper) : base("LinkedTxn", oper)
		{
			childTxnType = "NONE";
			childTxnDate = DateTime.Now;
			childRefNumber = null;
			linkType = "AMTTYPE";
			amount = 0;
			parentTxnId = parentTxn;
			childTxnId = childTxn;
		}

		public CLinkedTxn(string parentTxn,
					 string childTxn,
					 Interop.QBFC12.ENTxnEventOperation oper) : base("LinkedTxn", oper)
		{
			childTxnType = "NONE";
			childTxnDate = DateTime.Now;
			childRefNumber = null;
			linkType = "AMTTYPE";
			amount = 0;
			parentTxnId = parentTxn;
			childTxnId = childTxn;
		}
    
		/// <summary>
		/// Unlike the other constructors, this one assigns nothing, so the strings and both ids
		/// stay null, amount stays 0 and childTxnDate stays DateTime.MinValue.
		/// </summary>
		public CLinkedTxn() : base("LinkedTxn")
		{
		}

		/// <summary>
		/// Read-only access to the parent id, which only the two-id constructors assign.
		/// </summary>
		private string parenttxniD
		{
			get { return parentTxnId; }
		}

		private string childtxniD
		{
			get { return childTxnId; }
		}
	}
		
	/// <summary>
	/// Payment header. The constructor's id goes into both the public listId and the private
	/// qbListId, and prepareDeleteCmd uses the private one as its key.
	/// </summary>
	public class CPayment : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public double unusedPayment;
		public string refNumber;
		public string customer;
		public string qbLoaded;
		public System.DateTime paymentDate;

		// Other properties
		private string qbListId;

		/// <summary>
		/// This is the class's only constructor and it takes the operation as a string. refNumber
		/// and customer start null, and paymentDate starts at the current time.
		/// </summary>
		public CPayment(string qbListId,
						string oper) : base("Payment", oper)
		{
			listId = qbListId;
			unusedPayment = 0;
			refNumber = null;
			customer = null;
			qbLoaded = "Y";
			paymentDate = DateTime.Now;
			this.qbListId = qbListId;
		}

		/// <summary>
		/// Falls back to fixed text when refNumber is null or ""; for example, refNumber "1042"
		/// gives "payment #1042".
		/// </summary>
		public override string ToString()
		{
			return (string.IsNullOrEmpty(refNumber)) ?
				"payment with no reference number"  : ("payment #" + refNumber);
		}

		private string QBListID
		{
			get { return qbListId; }
		}

		/// <summary>
		/// Soft delete: instead of removing the row, it zeroes UnusedPayment and sets IsDeleted = 1
		/// on the row whose QBListID matches this payment's id. A null command yields null, and
		/// earlier parameters are cleared so that only qbListID is bound. The schema name is
		/// dbUserName wrapped in double quotes.
		/// </summary>
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				= "UPDATE \"" + dbUserName
					+ "\".\"Payment\" SET UnusedPayment = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}
	}

	/// <summary>
	/// Payment line linking a payment id to the transaction it pays. Both ids are private and only
	/// the constructor sets them.
	/// </summary>
	public class CPaymentItem : CDataEntity
	{
		// QuickBooks properties
		public string appliedToTransactionType;
		public double amount;
		public double discountAmount;
		private string payment;
		private string appliedToTransaction;

		/// <summary>
		/// Defaults the target type to "Invoice" and both amounts to 0.
		/// </summary>
		public CPaymentItem(string pmt,
					   	   string applToTxn,
					   	   string oper) : base("PaymentItem", oper)
		{
			appliedToTransactionType = "Invoice";
			amount = 0;
			discountAmount = 0;
			payment = pmt;
			appliedToTransaction = applToTxn;
		}

		private string Payment
		{
			get { return payment; }
		}

		private string AppliedToTransaction
		{
			get { return appliedToTransaction; }
		}
    }
		
	/// <summary>
	/// Payment method list entry. The id given to the constructors goes only to qbListId, so listId
	/// stays null, and this class keeps the base delete behaviour.
	/// </summary>
	public class CPaymentMethod : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public DateTime timeCreated;
		public string name;
		public bool isActive;
		public string paymentMethodType;
		public string editSequence;

		// Other properties
		private string qbListId;

		/// <summary>
		/// All three constructors use the same defaults: inactive, type "Cash" and name null. The
		/// parameterless one also leaves qbListId null.
		/// </summary>
		public CPaymentMethod(string qbListId, string oper) : base("PaymentMethod", oper)
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			paymentMethodType = "Cash";
			editSequence = null;
			this.qbListId = qbListId;
		}

		public CPaymentMethod(string qbListId, Interop.QBFC12.ENListEventOperation oper) : base("PaymentMethod", oper)
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			paymentMethodType = "Cash";
			editSequence = null;
			this.qbListId = qbListId;
		}

		public CPaymentMethod() : base("PaymentMethod")
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			paymentMethodType = "Cash";
			editSequence = null;
			qbListId = null;
		}
		
		/// <summary>
		/// Returns null rather than text while name is null. An empty name still gives "payment
		/// method " with a trailing space.
		/// </summary>
		public override string ToString()
		{
			if(name != null)
			{
				return "payment method " + name;
			}
			else
				return null;
		}
		
		private string QBListID
		{
			get { return qbListId; }
		}
	}

	/// <summary>
	/// ComVisible(false) hides this class from COM clients. As in CPaymentMethod, the constructor's
	/// id lands in qbListId while listId stays null.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CPriceLevel : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public DateTime timeCreated;
		public string name;
		public bool isActive;
		public string type;
		public double fixedPercentage;

		// Other properties
		private string qbListId;

		public CPriceLevel(string qbListId, string oper)
			: base("PriceLevel", oper)
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			type = null;
			fixedPercentage = 0;
			this.qbListId = qbListId;
		}

		public CPriceLevel(string qbListId, Interop.QBFC12.ENListEventOperation oper)
			: base("PriceLevel", oper)
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			type = null;
			fixedPercentage = 0;
			this.qbListId = qbListId;
		}

		public CPriceLevel() : base("PriceLevel")
		{
			listId = null;
			timeCreated = DateTime.Now;
			name = null;
			isActive = false;
			type = null;
			fixedPercentage = 0;
			qbListId = null;
		}
		
		/// <summary>
		/// Uses IsNullOrEmpty, so a null or "" name both give null, unlike CPaymentMethod, where ""
		/// still yields text.
		/// </summary>
		public override string ToString()
		{
			return (!string.IsNullOrEmpty(name)) ?
				"price level " + name : null;
		}
		
		private string QBListID
		{
			get { return qbListId; }
		}

		/// <summary>
		/// Soft delete: sets IsActive = 0 and IsDeleted = 1 on the row matching QBListID. A null
		/// command gives null.
		/// </summary>
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				= "UPDATE \"" + dbUserName + "\".\"PriceLevel\" SET IsActive = 0"
					+ ", IsDeleted = 1 WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}
	}

	/// <summary>
	/// Price-level entry for one item. The constructor stores the price level id and the item id
	/// privately, and both custom prices start at 0.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CPriceLevelItem : CDataEntity
	{
		// QuickBooks properties
		public double customPrice;
		public double customPricePercent;
		private string priceLevel;
		private string inventoryItem;

		public CPriceLevelItem(string priceLvl, string itemId, string oper)
			: base("PriceLevelItem", oper)
		{
			customPrice = 0;
			customPricePercent = 0;
			priceLevel = priceLvl;
			inventoryItem = itemId;
		}

		public CPriceLevelItem(string priceLvl, string itemId, Interop.QBFC12.ENListEventOperation oper)
			: base("PriceLevelItem", oper)
		{
			customPrice = 0;
			customPricePercent = 0;
			priceLevel = priceLvl;
			inventoryItem = itemId;
		}

		public CPriceLevelItem() : base("PriceLevelItem")
		{
			customPrice = 0;
			customPricePercent = 0;
			priceLevel = null;
			inventoryItem = null;
		}
		
		/// <summary>
		/// Private getters for the two ids. In CPurchaseOrder.prepareUpdateCmd, non-public
		/// properties like these are the ones reflection reads as key columns.
		/// </summary>
		private string priceLeveL
		{
			get { return priceLevel; }
		}

		private string inventoryIteM
		{
			get { return inventoryItem; }
		}
	}

	/// <summary>
	/// Purchase order header. It declares no constructor, so every field starts at its CLR default:
	/// strings, locationId and qbListId are null, numbers 0, bools false and DateTimes MinValue.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CPurchaseOrder : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public DateTime timeCreated;
		public string purchaseOrderStatus;
		public int txnNumber;		// read only
		public string vendor;
		public string shipTo;
		public string shipToName;	// write only (V3.0)
		public DateTime purchaseOrderDate;
		public string refNumber;
		public string vendorAddress;	// read only
		public string vendorMsg;
		public string shipAddress;
		public string term;
		public DateTime dueDate;
		public DateTime expectedDate;
		public string FOB;
		public double totalAmount;	// read only
		public bool isManuallyClosed;
		public bool isFullyReceived;
		public string memo;
		public string other1;
		public string other2;
		public bool isApproved;		// read only (V6.0)
		public string voidReason;
		public DateTime voidDate;
		public string editSequence;
		public string qbLoaded;
		/// <summary>
		/// Declared as a boxed System.ValueType, so unlike the int or DateTime fields it can hold
		/// null, which prepareUpdateCmd checks for.
		/// </summary>
		public System.ValueType locationId;
		public string SalesTaxCode;
		public bool ContainsNonInv;
		public bool isTaxIncluded;

		// Other properties
		private string qbListId;

		/// <summary>
		/// Same pattern as the other headers; for example, refNumber "77" gives "purchase order
		/// #77".
		/// </summary>
		public override string ToString()
		{
			return (string.IsNullOrEmpty(refNumber)) ?
				"purchase order with no reference number"  : ("purchase order #" + refNumber);
		}

		private string QBListID
		{
			get { return qbListId; }
		}

		// Overridden because purchase orders can't be deleted (kept for reporting purposes)
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			// This soft delete also closes the order: IsManuallyClosed, IsFullyReceived and
			// IsDeleted are all set to 1 on the QBListID row. Parameters are cleared first.
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				= "UPDATE \"" + dbUserName + "\".\"PurchaseOrder\""
					+ " SET IsManuallyClosed = 1, IsFullyReceived = 1, IsDeleted = 1"
					+ " WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}

		// Overridden because, if the vendor or location is removed from an order,
		// the change has to be written explicitly as null.
		protected override OdbcCommand prepareUpdateCmd(OdbcCommand cmdToUse)
		{
			// Builds the whole update by reflecting over this object, then writes it into the
			// command passed in and returns that command. A null command gives null.
			if (cmdToUse == null)
				return null;
			OdbcCommand updCmd = cmdToUse;
			string commaClause = "";
			string pkClause = "";
			string curFieldName = null;
			// The public instance fields become the SET list. Reflection does not promise member
			// order, so the order of columns in SET can vary between runs.
			System.Reflection.MemberInfo[] curFields = this.GetType().
					FindMembers(System.Reflection.MemberTypes.Field,
						 System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
						 null,
						 null);
			System.Reflection.FieldInfo curFieldInfo;
			System.Reflection.PropertyInfo curPropInfo;
			IEnumerator curFieldsEnum = curFields.GetEnumerator();
			// Clearing first keeps parameters from an earlier use of the same command out of this
			// statement.
			updCmd.Parameters.Clear();
			while (curFieldsEnum.MoveNext())
			{
				curFieldInfo = curFieldsEnum.Current as System.Reflection.FieldInfo;
				if (curFieldInfo == null)
					continue;
				// Null fields are skipped, so a null string never overwrites a column. Value-type
				// fields such as amounts, bools and dates are boxed and never null, so they are
				// always written, even at 0 or false.
				if (curFieldInfo.GetValue(this) == null)
					continue;
				// Each field yields a quoted column and a parameter of the same name; for example,
				// memo gives "memo" = :memo. The ternary adds ", " only after the first entry.
				commaClause = commaClause
					+ ((commaClause == "") ? "" : ", ")
					+ "\"" + curFieldInfo.Name + "\" = :" + curFieldInfo.Name;
				updCmd.Parameters.AddWithValue(curFieldInfo.Name,
									 curFieldInfo.GetValue(this));
			}
			// A null vendor was skipped above, so an explicit null assignment is appended to clear
			// the column. No separator guard is needed because the value-type fields always put
			// entries in commaClause first.
			if (vendor == null)
				commaClause = commaClause + ", vendor = null";
			// Same handling for a null locationId, with the separator guarded. If vendor and
			// locationId are both null, the SET list ends with ", vendor = null, locationId =
			// null".
			if (locationId == null)
				commaClause = commaClause + ((commaClause == "") ? "" : ", ")
						+ "locationId = null";
			// Non-public instance properties, such as the private QBListID getter, form the WHERE
			// clause. Adding a private property to this class therefore adds a key column to the
			// update.
			curFields = this.GetType().
				FindMembers(System.Reflection.MemberTypes.Property,
						System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
						null,
						null);
			curFieldsEnum = curFields.GetEnumerator();
			while (curFieldsEnum.MoveNext())
			{
				curPropInfo = curFieldsEnum.Current as System.Reflection.PropertyInfo;
				if (curPropInfo == null)
					continue;
				// getStringFieldValue comes from the base class. If it gives null for any key
				// property, the whole method returns null and no update is prepared.
				curFieldName = getStringFieldValue(curPropInfo);
				if (curFieldName == null)
					return null;
				// Keys are joined with " and " and bound under their name plus "_pk", so a key
				// with the same name as a SET field still gets its own parameter. For example,
				// QBListID becomes "QBListID" = :QBListID_pk.
				pkClause = pkClause
					+ ((pkClause == "") ? "" : " and ")
					+ "\"" + curPropInfo.Name + "\" = :" + curPropInfo.Name + "_pk";
				updCmd.Parameters.AddWithValue(curPropInfo.Name + "_pk",
					 curPropInfo.GetValue(this, null));
			}
			// The target is dbUserName.tableName, both quoted. tableName comes from the base class
			// and is not fixed to "PurchaseOrder" here.
			updCmd.CommandText
				= "UPDATE \"" + dbUserName + "\".\"" + tableName + "\" SET "
					+ commaClause
				+ " WHERE " + pkClause + ";";
			return updCmd;
		}

	}

	/// <summary>
	/// Purchase order line. In the two id constructors, itemId fills both the public lineId and the
	/// private qbLineId, while purchOrd fills the private purchaseOrder.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CPurchaseOrderItem : CDataEntity
	{
		// QuickBooks properties
		public string lineId;
		public string inventoryItem;
		public string manufacturerPartNumber;
		public string desc;
		public double quantity;
		public string unitOfMeasureSet;
		public string unitOfMeasure;
		public double conversionRatio;
		public double rate;
		public DateTime serviceDate;
		public double amount;	// read only
		public double receivedQuantity;
		public bool isManuallyClosed;
		public string other1;
		public string other2;
		public string qbLoaded;
		public string SalesTaxCode;
		public string locatorId;
		public int itemOrder;

		// Other properties
		private string purchaseOrder;
		private string qbLineId;

		/// <summary>
		/// Defaults: quantity and conversionRatio 1, both unit fields "NONE", qbLoaded "Y" and
		/// serviceDate set to now. inventoryItem stays null even though the id parameter is named
		/// itemId.
		/// </summary>
		public CPurchaseOrderItem(string purchOrd, string itemId, string oper)
			: base("PurchaseOrderItem", oper)
		{
			lineId = itemId;
			inventoryItem = null;
			manufacturerPartNumber = null;
			desc = null;
			quantity = 1;
			unitOfMeasureSet = "NONE";
			unitOfMeasure = "NONE";
			conversionRatio = 1;
			rate = 0;
			serviceDate = DateTime.Now;
			amount = 0;
			receivedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			SalesTaxCode = null;
			locatorId = null;
			itemOrder = 0;
			purchaseOrder = purchOrd;
			qbLineId = itemId;
		}

		public CPurchaseOrderItem(string purchOrd, string itemId, Interop.QBFC12.ENTxnEventOperation oper)
			: base("PurchaseOrderItem", oper)
		{
			lineId = itemId;
			inventoryItem = null;
			manufacturerPartNumber = null;
			desc = null;
			quantity = 1;
			unitOfMeasureSet = "NONE";
			unitOfMeasure = "NONE";
			conversionRatio = 1;
			rate = 0;
			serviceDate = DateTime.Now;
			amount = 0;
			receivedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			SalesTaxCode = null;
			locatorId = null;
			itemOrder = 0;
			purchaseOrder = purchOrd;
			qbLineId = itemId;
		}

		/// <summary>
		/// Uses the same defaults but leaves both ids null.
		/// </summary>
		public CPurchaseOrderItem() : base("PurchaseOrderItem")
		{
			lineId = null;
			inventoryItem = null;
			manufacturerPartNumber = null;
			desc = null;
			quantity = 1;
			unitOfMeasureSet = "NONE";
			unitOfMeasure = "NONE";
			conversionRatio = 1;
			rate = 0;
			serviceDate = DateTime.Now;
			amount = 0;
			receivedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			SalesTaxCode = null;
			locatorId = null;
			itemOrder = 0;
			purchaseOrder = null;
			qbLineId = null;
		}
		
		/// <summary>
		/// Private getters for the parent order id and the line id. They are of the same non-public
		/// property kind that CPurchaseOrder.prepareUpdateCmd reads as keys.
		/// </summary>
		private string purchaseordeR
		{
			get { return purchaseOrder; }
		}

		private string qblineiD
		{
			get { return qbLineId; }
		}
	}

	/// <summary>
	/// Sales receipt header. The constructor's id fills both listId and qbListId, and receiptDate
	/// and timeCreated start at the current time.
	/// </summary>
	public class CReceipt : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public DateTime timeCreated;
		public string editSequence;
		public string customer;
		public System.ValueType locationId;
		public string qbLoaded;
		public System.DateTime receiptDate;
		public string refNumber;
		public string customerTaxCode;
		public string itemTax;	// V10.0
		public double taxPercentage;
		public double taxTotal;
		public double totalAmount;
		public double subtotal;
		public string memo;
		public string paymentMethod;
		public string check;
		public bool isTaxIncluded;

		// Other properties
		private string qbListId;

		public CReceipt(string qbListId, string oper) : base("Receipt", oper)
		{
			this.listId = qbListId;
			this.timeCreated = DateTime.Now;
			this.editSequence = null;
			this.customer = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.receiptDate = DateTime.Now;
			this.refNumber = null;
			this.customerTaxCode = null;
			this.itemTax = null;
			this.taxPercentage = 0;
			this.taxTotal = 0;
			this.totalAmount = 0;
			this.subtotal = 0;
			this.memo = null;
			this.paymentMethod = null;
			this.check = null;
			this.isTaxIncluded = false;
			this.qbListId = qbListId;
		}

		public CReceipt(string qbListId, Interop.QBFC12.ENTxnEventOperation oper)
			: base("Receipt", oper)
		{
			this.listId = qbListId;
			this.timeCreated = DateTime.Now;
			this.editSequence = null;
			this.customer = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.receiptDate = DateTime.Now;
			this.refNumber = null;
			this.customerTaxCode = null;
			this.itemTax = null;
			this.taxPercentage = 0;
			this.taxTotal = 0;
			this.totalAmount = 0;
			this.subtotal = 0;
			this.memo = null;
			this.paymentMethod = null;
			this.check = null;
			this.isTaxIncluded = false;
			this.qbListId = qbListId;
		}

		public CReceipt() : base("Receipt")
		{
			this.listId = null;
			this.timeCreated = DateTime.Now;
			this.editSequence = null;
			this.customer = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.receiptDate = DateTime.Now;
			this.refNumber = null;
			this.customerTaxCode = null;
			this.itemTax = null;
			this.taxPercentage = 0;
			this.taxTotal = 0;
			this.totalAmount = 0;
			this.subtotal = 0;
			this.memo = null;
			this.paymentMethod = null;
			this.check = null;
			this.isTaxIncluded = false;
			this.qbListId = null;
		}
		
		/// <summary>
		/// Falls back to fixed text when refNumber is null or "", otherwise gives "sales receipt #"
		/// followed by the number.
		/// </summary>
		public override string ToString()
		{
			return(string.IsNullOrEmpty(refNumber))?
				"sales receipt with no reference number" : ("sales receipt #" + refNumber);
		}
		
		private string QBListID
		{
			get { return qbListId; }
		}

		/// <summary>
		/// This soft delete sets only IsDeleted = 1, so totals and every other column on the
		/// QBListID row keep their values.
		/// </summary>
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				=  "UPDATE \"" + dbUserName + "\".\"Receipt\" SET"
					+ " IsDeleted = 1 WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}
	}

	/// <summary>
	/// Receipt line. itemId fills both lineId and qbLineId, quantity and conversionRatio start at
	/// 1, and the unit fields start at "NONE". No constructor assigns itemNumber, so it stays null.
	/// </summary>
	public class CReceiptItem : CDataEntity
	{
		// QuickBooks properties
		public string lineId;
		public string inventoryItem;
		public string desc;
		public double quantity;
		public string unitOfMeasure;
		public string unitOfMeasureSet;
		public double rate;
		public double amount;
		public string taxCode;
		public double conversionRatio;
		public string qbLoaded;
		public System.ValueType locationId;
		public string locatorId;
		public string itemNumber;	// V9.0

		// Other properties
		private string receipt;
		private string qbLineId;

		public CReceiptItem(string receipt, string itemId, string oper) : base("ReceiptItem", oper)
		{
			this.lineId = itemId;
			this.inventoryItem = null;
			this.desc = null;
			this.quantity = 1;
			this.unitOfMeasure = "NONE";
			this.unitOfMeasureSet = "NONE";
			this.rate = 0;
			this.amount = 0;
			this.taxCode = null;
			this.conversionRatio = 1;
			this.qbLoaded = "Y";
			this.locationId = null;
			this.locatorId = null;
			this.receipt = receipt;
			this.qbLineId = itemId;
		}

		public CReceiptItem(string receipt, string itemId, Interop.QBFC12.ENTxnEventOperation oper)
			: base("ReceiptItem", oper)
		{
			this.lineId = itemId;
			this.inventoryItem = null;
			this.desc = null;
			this.quantity = 1;
			this.unitOfMeasure = "NONE";
			this.unitOfMeasureSet = "NONE";
			this.rate = 0;
			this.amount = 0;
			this.taxCode = null;
			this.conversionRatio = 1;
			this.qbLoaded = "Y";
			this.locationId = null;
			this.locatorId = null;
			this.receipt = receipt;
			this.qbLineId = itemId;
		}

		public CReceiptItem() : base("ReceiptItem")
		{
			this.lineId = null;
			this.inventoryItem = null;
			this.desc = null;
			this.quantity = 1;
			this.unitOfMeasure = "NONE";
			this.unitOfMeasureSet = "NONE";
			this.rate = 0;
			this.amount = 0;
			this.taxCode = null;
			this.conversionRatio = 1;
			this.qbLoaded = "Y";
			this.locationId = null;
			this.locatorId = null;
			this.receipt = null;
			this.qbLineId = null;
		}

		private string receipT
		{
			get { return receipt; }
		}

		private string qblineiD
		{
			get { return qbLineId; }
		}
	}

	/// <summary>
	/// Sales order header with the same id handling as CReceipt. salesOrderDate, dueDate, shipDate
	/// and timeCreated all start at the current time, and no constructor assigns Template, so it
	/// stays null.
	/// </summary>
	public class CSalesOrder : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public string editSequence;
		public System.DateTime timeCreated;
		public string salesOrderStatus;
		public int txnNumber;	// read only
		public string customer;
		public string shipTo;
		public string Template;		// req on add

		public System.DateTime salesOrderDate;
		public string refNumber;
		public string billAddress;	// read only
		public string shipAddress;
		public string term;
		public string poNumber;
		public System.DateTime dueDate;
		public string salesRep;
		public string FOB;
		public System.DateTime shipDate;
		public string shipMethod;
		public double subtotal; // read only
		public string itemSalesTax;
		public double salesTaxPercentage;
		public double salesTaxTotal;
		public double totalAmount;	// read only
		public bool isManuallyClosed;
		public bool isFullyInvoiced;	// read only
		public string memo;
		public string customerMsg;
		public bool isToBePrinted;
		public bool isToBeEmailed;
		public string customerSalesTaxCode;
		public string other;
		public System.ValueType locationId;
		public string qbLoaded;
		public bool ContainsNonInv;
		public bool isTaxIncluded;

		// Other properties
		private string qbListId;

		public CSalesOrder(string qbListId, string oper)
			: base("SalesOrder", oper)
		{
			this.listId = qbListId;
			this.editSequence = null;
			this.timeCreated = DateTime.Now;
			this.salesOrderStatus = null;
			this.txnNumber = 0;
			this.customer = null;
			this.shipTo = null;
			this.salesOrderDate = DateTime.Now;
			this.refNumber = null;
			this.billAddress = null;
			this.shipAddress = null;
			this.term = null;
			this.poNumber = null;
			this.dueDate = DateTime.Now;
			this.salesRep = null;
			this.FOB = null;
			this.shipDate = DateTime.Now;
			this.shipMethod = null;
			this.subtotal = 0;
			this.itemSalesTax = null;
			this.salesTaxPercentage = 0;
			this.salesTaxTotal = 0;
			this.totalAmount = 0;
			this.isManuallyClosed = false;
			this.isFullyInvoiced = false;
			this.memo = null;
			this.customerMsg = null;
			this.isToBePrinted = false;
			this.isToBeEmailed = false;
			this.customerSalesTaxCode = null;
			this.other = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.ContainsNonInv = false;
			this.isTaxIncluded = false;
			this.qbListId = qbListId;
		}

		public CSalesOrder(string qbListId, Interop.QBFC12.ENTxnEventOperation oper)
			: base("SalesOrder", oper)
		{
			this.listId = qbListId;
			this.editSequence = null;
			this.timeCreated = DateTime.Now;
			this.salesOrderStatus = null;
			this.txnNumber = 0;
			this.customer = null;
			this.shipTo = null;
			this.salesOrderDate = DateTime.Now;
			this.refNumber = null;
			this.billAddress = null;
			this.shipAddress = null;
			this.term = null;
			this.poNumber = null;
			this.dueDate = DateTime.Now;
			this.salesRep = null;
			this.FOB = null;
			this.shipDate = DateTime.Now;
			this.shipMethod = null;
			this.subtotal = 0;
			this.itemSalesTax = null;
			this.salesTaxPercentage = 0;
			this.salesTaxTotal = 0;
			this.totalAmount = 0;
			this.isManuallyClosed = false;
			this.isFullyInvoiced = false;
			this.memo = null;
			this.customerMsg = null;
			this.isToBePrinted = false;
			this.isToBeEmailed = false;
			this.customerSalesTaxCode = null;
			this.other = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.ContainsNonInv = false;
			this.isTaxIncluded = false;
			this.qbListId = qbListId;
		}

		public CSalesOrder() : base("SalesOrder")
		{
			this.listId = null;
			this.editSequence = null;
			this.timeCreated = DateTime.Now;
			this.salesOrderStatus = null;
			this.txnNumber = 0;
			this.customer = null;
			this.shipTo = null;
			this.salesOrderDate = DateTime.Now;
			this.refNumber = null;
			this.billAddress = null;
			this.shipAddress = null;
			this.term = null;
			this.poNumber = null;
			this.dueDate = DateTime.Now;
			this.salesRep = null;
			this.FOB = null;
			this.shipDate = DateTime.Now;
			this.shipMethod = null;
			this.subtotal = 0;
			this.itemSalesTax = null;
			this.salesTaxPercentage = 0;
			this.salesTaxTotal = 0;
			this.totalAmount = 0;
			this.isManuallyClosed = false;
			this.isFullyInvoiced = false;
			this.memo = null;
			this.customerMsg = null;
			this.isToBePrinted = false;
			this.isToBeEmailed = false;
			this.customerSalesTaxCode = null;
			this.other = null;
			this.locationId = null;
			this.qbLoaded = "Y";
			this.ContainsNonInv = false;
			this.isTaxIncluded = false;
			this.qbListId = null;
		}
		
		/// <summary>
		/// Falls back to fixed text when refNumber is null or "", otherwise gives "sales order #"
		/// followed by the number.
		/// </summary>
		public override string ToString()
		{
			return (string.IsNullOrEmpty(refNumber)) ?
				"sales order with no reference number"  : ("sales order #" + refNumber);
		}

		private string QBListID
		{
			get { return qbListId; }
		}

		// Overridden because sales orders can't be deleted (kept for reporting purposes)
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			// Besides IsDeleted, it sets two closing flags to 1 on the row matched by QBListID,
			// and a null command gives null.
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				= "UPDATE \"" + dbUserName + "\".\"SalesOrder\""
					+ " SET IsDeleted = 1, IsFullyReceived = 1, IsManuallyClosed = 1"
					+ " WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}
	}

	/// <summary>
	/// Sales order line. itemId fills both lineId and qbLineId, ratePercent and invoicedQuantity
	/// start at 0, and no constructor assigns itemNumber, so it stays null.
	/// </summary>
	public class CSalesOrderItem : CDataEntity
	{
		// QuickBooks properties
		public string inventoryItem;
		public string lineId;
		public string desc;
		public double quantity;
		public string unitOfMeasureSet;
		public string unitOfMeasure;
		public double conversionRatio;
		public double rate;
		public double ratePercent;
		public double amount;	// read only
		public string salesTaxCode;
		public double invoicedQuantity;	// read only
		public bool isManuallyClosed;
		public string other1;
		public string other2;
		public string qbLoaded;
		public System.ValueType locationId;
		public string locatorId;
		public int itemOrder;
		public string itemNumber;

		// Other properties
		private string salesOrder;
		private string qbLineId;

		public CSalesOrderItem(string salesOrd, string itemId, string oper)
			: base("SalesOrderItem", oper)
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
			salesTaxCode = null;
			invoicedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			locationId = null;
			locatorId = null;
			itemOrder = 0;
			salesOrder = salesOrd;
			qbLineId = itemId;
		}

		public CSalesOrderItem(string salesOrd, string itemId, Interop.QBFC12.ENTxnEventOperation oper)
			: base("SalesOrderItem", oper)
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
			salesTaxCode = null;
			invoicedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			locationId = null;
			locatorId = null;
			itemOrder = 0;
			salesOrder = salesOrd;
			qbLineId = itemId;
		}

		public CSalesOrderItem() : base("SalesOrderItem")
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
			salesTaxCode = null;
			invoicedQuantity = 0;
			isManuallyClosed = false;
			other1 = null;
			other2 = null;
			qbLoaded = "Y";
			locationId = null;
			locatorId = null;
			itemOrder = 0;
			salesOrder = null;
			qbLineId = null;
		}
		
		/// <summary>
		/// Private getters for the parent order id and the line id. The constructors that take ids
		/// set them, and the parameterless one leaves them null.
		/// </summary>
		private string salesordeR
		{
			get { return salesOrder; }
		}

		private string qblineiD
		{
			get { return qbLineId; }
		}
    }
		
	/// <summary>
	/// ComVisible(false) hides this class from COM clients. Its only constructor puts the id into
	/// qbListId and leaves listId and SalesRepEntityRef null.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CSalesRep : CDataEntity
	{
		// QuickBooks properties
		public string listId;
		public string name;
		public bool isActive;
		public bool isDeleted;
		public string SalesRepEntityRef;
		// Other properties
		private string qbListId;

		public CSalesRep(string qbListId, string oper)
			: base("SalesRep", oper)
		{
			listId = null;
			name = null;
			isActive = false;
			isDeleted = false;
			this.qbListId = qbListId;
		}
		
		/// <summary>
		/// As in CPaymentMethod, a null name gives null and an empty name still yields text.
		/// </summary>
		public override string ToString()
		{
			if(name != null)
			{
				return "sales rep " + name;
			}
			else
				return null;
		}
		
		private string QBListID
		{
			get { return qbListId; }
		}

		/// <summary>
		/// Soft delete: sets IsActive = 0 and IsDeleted = 1 on the row matching QBListID. The
		/// object's own isDeleted field is not changed here.
		/// </summary>
		protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
		{
			if (cmdToUse == null) return null;
			cmdToUse.Parameters.Clear();
			cmdToUse.CommandText
				= "UPDATE \"" + dbUserName + "\".\"SalesRep\" SET IsActive = 0"
					+ ", IsDeleted = 1 WHERE QBListID = :qbListID ;";
			cmdToUse.Parameters.AddWithValue("qbListID", qbListId);
			return cmdToUse;
		}
	}
}
