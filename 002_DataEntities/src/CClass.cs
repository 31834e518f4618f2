/*
 * Holds one class list entry for the "Class" table. Public fields are columns, and the id sits
 * behind the private property ListID, which is the only key.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

[System.Runtime.InteropServices.ComVisible(false)]
public class CClass : CDataEntity
{
	public DateTime timeCreated;
	public String editSequence;
	public String name;
	public String fullName;
	public bool isActive;
	public String parent;
	public int sublevel;
	/// <summary>
	/// Private, so never a column; the id only appears in WHERE clauses through ListID.
	/// </summary>
	private String listId;

	public CClass(String txnId, String oper) : base("Class", oper)
      {
	this.timeCreated = DateTime.Now; 
	    this.editSequence = null;
	    this.name = null; 
	    this.fullName = null; 
	    this.isActive = false;
	    this.parent = null;
	    this.sublevel = 0;
	    this.listId = txnId; }
	
	public CClass() : base("Class")
      {this.timeCreated = DateTime.Now; 
	    this.editSequence = null;
	    this.name = null; 
	    this.fullName = null; 
	    this.isActive = false;
	    this.parent = null;
	    this.sublevel = 0;
	    this.listId = null; }
	    
	/// <summary>
	/// The only non-public property, so it makes up the whole key.
	/// </summary>
	private String ListID { get { return listId; } }
      public override string ToString() {
          return "class " + fullName;

      }
        
   }
