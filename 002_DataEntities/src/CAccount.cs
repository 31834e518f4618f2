/*
 * Holds one account record for the "Account" table. Its public fields become the table's columns
 * and its private property QBListID is the key, because CDataEntity builds SQL by reflecting over
 * public fields and non-public properties. Each constructor resets every field and stores the key.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

[System.Runtime.InteropServices.ComVisible(false)]
public class CAccount : CDataEntity
{
	public String listId;
	public DateTime timeCreated;
	public String name;
	public String fullName;
	public bool isActive;
	public String parent;
	public int sublevel;
	public String accountType;
	public String accountNumber;
	public String bankNumber;
	public String desc;
	public double balance;
	public double totalBalance;
	private String qbListId;
	/// <summary>
	/// The string oper is mapped by the base constructor: "Add" gives an insert, "Modify" or
	/// "Merge" an update, "Delete" a delete, and anything else no operation.
	/// </summary>
	public CAccount(String qbListId, String oper) : base("Account", oper)
      {
	  this.listId = null; 
	  this.timeCreated = DateTime.Now; 
	  this.name = null; 
	  this.fullName = null; 
	  this.isActive = false; 
	  this.parent = null; 
	  this.sublevel = 0; 
	  this.accountType = null; 
	  this.accountNumber = null; 
	  this.bankNumber = null; 
	  this.desc = null; 
	  this.balance = 0.0; 
	  this.totalBalance = 0.0; 
	  this.qbListId = qbListId; }
	
	public CAccount(String qbListId, ENListEventOperation oper) : base("Account", oper)
      {
	  this.listId = null; 
	  this.timeCreated = DateTime.Now; 
	  this.name = null; 
	  this.fullName = null; 
	  this.isActive = false; 
	  this.parent = null; 
	  this.sublevel = 0; 
	  this.accountType = null; 
	  this.accountNumber = null; 
	  this.bankNumber = null; 
	  this.desc = null; 
	  this.balance = 0.0; 
	  this.totalBalance = 0.0; 
	  this.qbListId = qbListId; }
	
	/// <summary>
	/// Leaves the key null, so key-based SQL such as DeleteString returns null until qbListID is
	/// assigned.
	/// </summary>
	public CAccount(): base("Account")
      {
	  this.listId = null; 
	  this.timeCreated = DateTime.Now; 
	  this.name = null; 
	  this.fullName = null; 
	  this.isActive = false; 
	  this.parent = null; 
	  this.sublevel = 0; 
	  this.accountType = null; 
	  this.accountNumber = null; 
	  this.bankNumber = null; 
	  this.desc = null; 
	  this.balance = 0.0; 
	  this.totalBalance = 0.0; 
	  this.qbListId = null; }
       
      /// <summary>
      /// A public property, so the reflection key lookup, which reads only non-public properties,
      /// skips it; it only reads and writes the key's backing field.
      /// </summary>
      public String qbListID { get { return this.qbListId; } set { this.qbListId = value; } }
      /// <summary>
      /// Being private, this property is the key column "QBListID" in every WHERE clause that
      /// CDataEntity builds.
      /// </summary>
      private String QBListID { get { return qbListId; } }
      public override string ToString() {
          return "account " + fullName;
      }
}
