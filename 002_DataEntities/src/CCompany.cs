/*
 * Holds the company record for the "Company" table, always set up for an update.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

public class CCompany : CDataEntity
{
	public String companyName;
	public String legalCompanyName;
	public String webSite;
	public String Phone;
	public String Fax;
	public String Email;
	private String listId;    
    /// <summary>
    /// Passes "Modify", so getSqlString always gives UpdateString and prepareCommand checks whether
    /// the row exists.
    /// </summary>
    public CCompany(String listId): base("Company", "Modify")
      {
	    this.companyName = null; 
	    this.legalCompanyName = null; 
	    this.webSite = null;
	    this.Phone = null;
	    this.Fax = null;
	    this.Email = null;
	    this.listId = listId; }

	private String ListID { get { return listId; } }

}
