/*
 * Holds one line of a check for the "CheckItem" table. It has a composite key made of the parent
 * check id and the line id, both exposed through private properties. Quantity and conversion ratio
 * start at 1 and units at "NONE".
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

[System.Runtime.InteropServices.ComVisible(false)]
public class CCheckItem : CDataEntity
{
	public String lineID;
	public String inventoryItem;
	public String desc;
	public double quantity;
	public String unitOfMeasureSet;
	public String unitOfMeasure;
	public double conversionRatio;
	public double cost;
	public double amount;
	public String customer;
	public String billableStatus;
	public ValueType locationId;
	public String locatorId;
	private String qbLineId;
	/// <summary>
	/// Private, so not a column; it reaches SQL only through the checK key property.
	/// </summary>
	private String check;
	/// <summary>
	/// txnId goes into the parent part of the key and itemId into both the public lineID column and
	/// the line part of the key.
	/// </summary>
	public CCheckItem(String txnId, String itemId, String oper) : base("CheckItem", oper)
      {
	lineID = itemId;
	inventoryItem = null;
	desc = null;
	quantity = 1.0;
	unitOfMeasureSet = "NONE";
	unitOfMeasure = "NONE";
	conversionRatio = 1.0;
	cost = 0.0;
	amount = 0.0;
	customer = null;
	billableStatus = null;
	locationId = null;
	locatorId = null;
	qbLineId = itemId; 
	check = txnId; }

	public CCheckItem(): base("CheckItem")
      {
	lineID = null;
	inventoryItem = null;
	desc = null;
	quantity = 1.0;
	unitOfMeasureSet = "NONE";
	unitOfMeasure = "NONE";
	conversionRatio = 1.0;
	cost = 0.0;
	amount = 0.0;
	customer = null;
	billableStatus = null;
	locationId = null;
	locatorId = null;
	qbLineId = null; 
	check = null; }

	/// <summary>
	/// The two private properties together make the key "checK" = … and "qbLineiD" = … joined by
	/// and. If either one is null, delete and UpdateString stop and return null.
	/// </summary>
	private String checK { get { return check; } }
	private String qbLineiD { get { return qbLineId; } }
}
