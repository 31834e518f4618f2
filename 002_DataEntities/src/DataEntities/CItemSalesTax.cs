/*
 * Holds one sales-tax item record and passes the name "ItemSalesTax" to the CDataEntity base. The
 * keyed constructors store the id only in the private qbListId and leave the public listId null.
 * taxType starts as "Single" and isDeleted as false. ToString labels the record by name.
 * prepareDeleteCmd keeps the row and rewrites the caller's command into an UPDATE that marks it
 * inactive and deleted, keyed on qbListId and qualified by the shared dbUserName schema.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CItemSalesTax : CDataEntity
    { 
	    public String listId;
	    public DateTime timeCreated;
	    public String name;
	    public Boolean isActive;
	    public String itemDesc;
	    public Double taxRate;
	    public String taxVendor;
        public Boolean isDeleted;
        public String taxType;

        private String qbListId;

        /// <summary>
        /// Only qbListId receives the argument; listId stays null.
        /// </summary>
        public CItemSalesTax(String qbListId, string oper) : base("ItemSalesTax", oper)
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            isActive = false;
            itemDesc = null;
            taxRate = 0;
            taxVendor = null;
            isDeleted = false;
            // Defaults to the literal "Single" in every constructor.
            taxType = "Single";
            this.qbListId = qbListId;
        }

        public CItemSalesTax(String qbListId, Interop.QBFC12.ENListEventOperation oper) : base("ItemSalesTax", oper)
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            isActive = false;
            itemDesc = null;
            taxRate = 0;
            taxVendor = null;
            isDeleted = false;
            taxType = "Single";
            this.qbListId = qbListId;
        }

        public CItemSalesTax() : base("ItemSalesTax")
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            isActive = false;
            itemDesc = null;
            taxRate = 0;
            taxVendor = null;
            isDeleted = false;
            taxType = "Single";
            qbListId = null;
        }

        /// <summary>
        /// Returns null, not an empty string, when name is null. This differs from the other
        /// entities here, which return text in every case.
        /// </summary>
        public override String ToString()
        {
            if (name != null)
            {
                return "item sales tax " + name;
            }
            else{
                return null;
            }
        }

        String QBListID
        {
            get
            {
                return qbListId;
            }
        }

        /// <summary>
        /// Returns null if no command is given. Otherwise it clears leftover parameters, sets an
        /// UPDATE on the schema-qualified ItemSalesTax table, binds qbListId, and returns the same
        /// command.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
            {
                return null;
            }

            cmdToUse.Parameters.Clear();

            // Quotes the schema the same way as the invoice delete: a null dbUserName becomes
            // empty and each double quote is doubled.
            cmdToUse.CommandText =
                "UPDATE \"" + (CDataEntity.dbUserName ?? "").Replace("\"", "\"\"") +  "\".\"ItemSalesTax\" " +
                "SET IsActive = 0, " +
                "IsDeleted = 1 " +
                "WHERE QBListID = :qbListID ;";

            cmdToUse.Parameters.AddWithValue("qbListID", (object)qbListId);

            return cmdToUse;
        }
    }
}
