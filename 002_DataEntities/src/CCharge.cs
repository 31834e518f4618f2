/*
 * Holds one statement charge for the "Charge" table, where public fields are columns and QBListID
 * is the key. Both constructors start with quantity 1, units "NONE", conversion ratio 1, zero
 * money amounts, qbLoaded "Y" and every date set to now. Only the string oper form exists, so its
 * value is mapped by the base constructor.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

public class CCharge : CDataEntity
{
   	public String listId;
	public DateTime timeCreated;
	public int txnNumber;
	public String editSequence;
	public String customer;
	public DateTime chargeDate;
	public String refNumber;
	public String inventoryItem;
	public double quantity;
	public String unitOfMeasureSet;
	public String unitOfMeasure;
	public double conversionRatio;
	public double rate;
	public double amount;
	public double balanceRemaining;
	public String arAccount;
	public String desc;
	public DateTime billedDate;
	public DateTime dueDate;
	public bool isPaid;
	public String qbLoaded;
	public ValueType locationId;
	public String locatorId;
      
      private String qbListId;
      /// <summary>
      /// The transaction id is stored twice: once as the public listId column and once as the
      /// private key that the WHERE clauses use.
      /// </summary>
      public CCharge(String qbListId, String oper) : base("Charge", oper) {
	  this.listId = qbListId; 
          this.timeCreated = DateTime.Now; 
          this.txnNumber = 0; 
          this.editSequence = null;
          this.customer = null; 
          this.chargeDate = DateTime.Now; 
          this.refNumber = null; 
          this.inventoryItem = null;
          // These defaults describe one unit with no unit of measure. At a ratio of 1 the quantity
          // is unchanged, so quantity 1 at rate 0 leaves amount at 0.
          this.quantity = 1.0; 
          this.unitOfMeasureSet = "NONE"; 
          this.unitOfMeasure = "NONE"; 
          this.conversionRatio = 1.0;
          this.rate = 0.0; 
          this.amount = 0.0; 
          this.balanceRemaining = 0.0; 
          this.arAccount = null; 
          this.desc = null; 
          this.billedDate = DateTime.Now;
          this.dueDate = DateTime.Now; 
          this.isPaid = false; 
          this.qbLoaded = "Y"; 
          this.locationId = null; 
          this.locatorId = null; 
          this.qbListId = qbListId; }
      /// <summary>
      /// The key stays null, so getSqlString yields null for delete and for UpdateString until
      /// qbListId is set.
      /// </summary>
      public CCharge() : base("Charge")  { 
	  this.listId = null; 
          this.timeCreated = DateTime.Now; 
          this.txnNumber = 0; 
          this.editSequence = null;
          this.customer = null; 
          this.chargeDate = DateTime.Now; 
          this.refNumber = null; 
          this.inventoryItem = null;
          this.quantity = 1.0; 
          this.unitOfMeasureSet = "NONE"; 
          this.unitOfMeasure = "NONE"; 
          this.conversionRatio = 1.0;
          this.rate = 0.0; 
          this.amount = 0.0; 
          this.balanceRemaining = 0.0; 
          this.arAccount = null; 
          this.desc = null; 
          this.billedDate = DateTime.Now;
          this.dueDate = DateTime.Now; 
          this.isPaid = false; 
          this.qbLoaded = "Y"; 
          this.locationId = null; 
          this.locatorId = null; 
          this.qbListId = null; }
          
	  /// <summary>
	  /// The only non-public property, so "QBListID" is the whole key in every generated statement.
	  /// </summary>
	  private String QBListID { get { return qbListId; } }
          /// <summary>
          /// An empty or null refNumber still gives readable text, so capitalize never works on a
          /// null here.
          /// </summary>
          public override string ToString() {
              string name;
              if(String.IsNullOrEmpty(refNumber))
                  name = "statement charge with no reference number";
              else
                  name = "statement charge #" + refNumber;
              return name;
          }
   }
