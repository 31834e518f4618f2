/*
 * Holds one address row for the "Address" table. The public fields are written as columns, and the
 * private property listiD is the only key. The address text fields, the owner and the default flag
 * all start null or false; only the key comes from the constructor argument.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

[System.Runtime.InteropServices.ComVisible(false)]
public class CAddress : CDataEntity
{
   public String addr1;
	public String addr2;
	public String addr3;
	public String addr4;
	public String addr5;
	public String city;
	public String state;
	public String postalCode;
	public String country;
	public String note;
	public String customershipto; // which table it belongs to
	public String name; //of the address
	public bool isDefault;
	/// <summary>
	/// Private, so it is never written as a column; it only reaches SQL through the listiD
	/// property.
	/// </summary>
	private String listId;

	public CAddress(String addrId, String oper) : base("Address", oper)
      {
	  this.addr1 = null; 
	  this.addr2 = null; 
	  this.addr3 = null; 
	  this.addr4 = null; 
	  this.addr5 = null; 
	  this.city = null; 
	  this.state = null; 
	  this.postalCode = null; 
	  this.country = null; 
	  this.note = null; 
	  this.customershipto = null; 
	  this.name = null; 
	  this.isDefault = false; 
	  this.listId = addrId; 
      }

      public CAddress(String addrId, ENListEventOperation oper) : base("Address", oper)
      {
	  this.addr1 = null; 
	  this.addr2 = null; 
	  this.addr3 = null; 
	  this.addr4 = null; 
	  this.addr5 = null; 
	  this.city = null; 
	  this.state = null; 
	  this.postalCode = null; 
	  this.country = null; 
	  this.note = null; 
	  this.customershipto = null; 
	  this.name = null; 
	  this.isDefault = false; 
	  this.listId = addrId; 
      }
      
      /// <summary>
      /// The key stays null here, so DeleteString, UpdateString and prepareDeleteCmd all return
      /// null for this object until a key exists.
      /// </summary>
      public CAddress(): base("Address")
      {
	  this.addr1 = null ; 
	  this.addr2 = null ; 
	  this.addr3 = null ; 
	  this.addr4 = null ; 
	  this.addr5 = null ; 
	  this.city = null ; 
	  this.state = null ; 
	  this.postalCode = null ; 
	  this.country = null ; 
	  this.note = null ;
	  this.customershipto = null; 
	  this.name = null ; 
	  this.isDefault = false ; 
	  this.listId = null ; 
      }
      /// <summary>
      /// The only non-public property, so it forms the whole WHERE clause, for example "listiD" =
      /// :listiD_pk in an update.
      /// </summary>
      private String listiD { get { return listId; } }      
}
