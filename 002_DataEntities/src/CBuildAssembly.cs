/*
 * Holds one build-assembly transaction for the "BuildAssembly" table. Public fields become columns
 * and QBListId is the key. The keyed constructors put the same id into both listId and the key.
 * qbLoaded starts as "Y", and both dates start at construction time.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

public class CBuildAssembly : CDataEntity
{
	public String listId;
	public String editSequence;
	public String inventoryAssembly;
	/// <summary>
	/// Typed as ValueType, so it holds a boxed number or null. When it is null, prepareInsertCmd
	/// leaves the column out and prepareUpdateCmd writes a literal null.
	/// </summary>
	public ValueType locationId;
	public String locatorId;
	public String memo;
	public String qbLoaded;
	public double quantityToBuild;
	public String refNumber;
	public DateTime sync_date;
	public DateTime buildAssemblyDate;
	public bool isPending;
	private String qbListId;
    public CBuildAssembly(String qbListId, String oper) : base("BuildAssembly", oper)
      {
	// listId is a public column. prepareUpdateCmd never puts a field named listId in SET, so after
	// an insert this copy of the id only changes through the key.
	this.listId = qbListId; 
	this.editSequence = null; 
	this.inventoryAssembly = null; 
	this.locationId = null; 
	this.locatorId = null;
	this.memo = null; 
	this.qbLoaded = "Y"; 
	this.quantityToBuild = 0.0; 
	this.refNumber = null; 
	this.sync_date = DateTime.Now;
	this.buildAssemblyDate = DateTime.Now; 
	this.isPending = false;
	this.qbListId = qbListId; }

	public CBuildAssembly(String qbListId, ENTxnEventOperation oper) : base("BuildAssembly", oper)
      {
	this.listId = qbListId; 
	this.editSequence = null; 
	this.inventoryAssembly = null; 
	this.locationId = null; 
	this.locatorId = null;
	this.memo = null; 
	this.qbLoaded = "Y"; 
	this.quantityToBuild = 0.0; 
	this.refNumber = null; 
	this.sync_date = DateTime.Now;
	this.buildAssemblyDate = DateTime.Now; 
	this.isPending = false;
	this.qbListId = qbListId; }

	/// <summary>
	/// No key is set here, so the key-based SQL builders return null until one is given.
	/// </summary>
	public CBuildAssembly() : base("BuildAssembly")
      {
	this.listId = null; 
	    this.editSequence = null;
	    this.inventoryAssembly = null;
	    this.locationId = null; 
	    this.locatorId = null;
	    this.memo = null; 
	    this.qbLoaded = "Y"; 
	    this.quantityToBuild = 0.0;
	    this.refNumber = null; 
	    this.sync_date = DateTime.Now;
	    this.buildAssemblyDate = DateTime.Now; 
	    this.isPending = false;
	    this.qbListId = null; }
        /// <summary>
        /// The private key property, which gives the "QBListId" column in WHERE clauses.
        /// </summary>
        private String QBListId { get { return qbListId; } }
        /// <summary>
        /// capitalize in the base class turns this into a sentence start, for example refNumber "7"
        /// gives "Build assembly #7".
        /// </summary>
        public override string ToString() {
          String name;    
          if(String.IsNullOrEmpty(refNumber))
              name = "build assembly with no reference number";
          else
              name = "build assembly #"+refNumber;
              return name;
      }
}
