/*
 * Holds one component line of a build assembly for the "BuildAssemblyItem" table. The parent id is
 * a public column, and the line id behind the private property lineID is the only key.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

public class CBuildAssemblyItem : CDataEntity
{
	/// <summary>
	/// A plain column that links the line to its parent. It is not part of the key, so rows are
	/// matched on the line id alone.
	/// </summary>
	public String buildAssembly;
	public String inventoryItem;
	public double quantityNeeded;
	public ValueType locationId;
	public String locatorId;
	public DateTime sync_date;
	private String lineId;
      public CBuildAssemblyItem(String buildAssembly, String itemLineId, String oper) : base("BuildAssemblyItem", oper)
      {
	  this.buildAssembly = buildAssembly; 
	  this.inventoryItem = null; 
	  this.quantityNeeded = 0.0; 
	  this.locationId = null; 
	  this.locatorId = null;
	  this.sync_date = DateTime.Now;
	  this.lineId = itemLineId; }

	public CBuildAssemblyItem(String buildAssembly, String itemLineId, ENTxnEventOperation oper) : base("BuildAssemblyItem", oper)
      {
	  this.buildAssembly = buildAssembly; 
	  this.inventoryItem = null; 
	  this.quantityNeeded = 0.0; 
	  this.locationId = null; 
	  this.locatorId = null;
	  this.sync_date = DateTime.Now;
	  this.lineId = itemLineId; }


      /// <summary>
      /// Both the parent and the line id stay null. Delete and UpdateString give null until lineID
      /// is set.
      /// </summary>
      public CBuildAssemblyItem() : base("BuildAssemblyItem")
      {
	  this.buildAssembly = null; 
	  this.inventoryItem = null; 
	  this.quantityNeeded = 0.0; 
	  this.locationId = null; 
	  this.locatorId = null;
	  this.sync_date = DateTime.Now;
	  this.lineId = null; }

      /// <summary>
      /// The private key property. The setter lets code inside this class fill in the line id after
      /// construction.
      /// </summary>
      private String lineID { get { return lineId; } set { lineId = value; } }
   }
