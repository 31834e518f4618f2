/*
 * Holds one check transaction for the "Check" table. Its public fields are columns, including
 * QBLoaded, which starts as "Y". The private property QBListID is the key, filled from the
 * transaction id.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

[System.Runtime.InteropServices.ComVisible(false)]
public class CCheck : CDataEntity
{
	public String listId;
	public DateTime timeCreated;
	public int txnNumber;
	public DateTime checkDate;
	public double amount;
	public String refNumber;
	public String payeeEntity; 
	/// <summary>
	/// A public field, so it is a column named "QBLoaded", separate from the key column "QBListID".
	/// </summary>
	public String QBLoaded;
	public ValueType locationId;
	public String editSequence;
	private String qbListId;
	
	/// <summary>
	/// The id goes to both the listId column and the key field. prepareUpdateCmd skips listId in
	/// SET, so the key alone finds the row.
	/// </summary>
	public CCheck(String txnId, String oper) : base("Check", oper)
      {
	  this.listId = txnId; 
	  this.timeCreated = DateTime.Now; 
	  this.txnNumber = 0;
	  this.checkDate = DateTime.Now;
	  this.amount = 0.0;
	  this.refNumber = null;
	  this.payeeEntity = null;
	  this.QBLoaded = "Y";
	  this.locationId = null;
	  this.editSequence = null;
	  this.qbListId = txnId; }
	
	public CCheck(): base("Check")
      {
	  this.listId = null; 
	  this.timeCreated = DateTime.Now; 
	  this.txnNumber = 0;
	  this.checkDate = DateTime.Now;
	  this.amount = 0.0;
	  this.refNumber = null;
	  this.payeeEntity = null;
	  this.QBLoaded = "Y";
	  this.locationId = null;
	  this.editSequence = null;
	  this.qbListId = null; }



	  /// <summary>
	  /// The private key property that gives the "QBListID" condition.
	  /// </summary>
	  private String QBListID { get { return qbListId; } }
      /// <summary>
      /// For example, refNumber "1001" gives "check #1001", and capitalize turns it into "Check
      /// #1001".
      /// </summary>
      public override string ToString() {
          String name;
          if(String.IsNullOrEmpty(refNumber))
              name = "check with no reference number";
          else
              name = "check #" + refNumber;
          return name;
      }
}
