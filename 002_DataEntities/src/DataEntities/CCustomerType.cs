/*
 * Holds a customer type list entry as public fields on a CDataEntity named "CustomerType", with
 * the same id handling and soft-delete command as the customer record. The id-taking constructors
 * accept the operation as text or as an ENListEventOperation value and store the id only in the
 * private qbListId. prepareDeleteCmd reuses the caller's OdbcCommand to set IsActive to 0 and
 * IsDeleted to 1 on the matching row.
 */
namespace DataEntities
{

    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CCustomerType : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public string name;
        public string fullName;
        public bool isActive;
        public string parent;
        public int sublevel;
        public bool isDeleted;
        private string qbListId;

        // Methods.
        public CCustomerType(string qbListId, string oper)
                                : base("CustomerType", oper)
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.fullName = null;
            this.isActive = false;
            this.parent = null;
            this.sublevel = 0;
            this.isDeleted = false;
            this.qbListId = qbListId;
        }

        /// <summary>
        /// Same starting values as the string-operation constructor; only the type of oper passed
        /// to the base differs.
        /// </summary>
        public CCustomerType(string qbListId, Interop.QBFC12.ENListEventOperation oper)
                          : base("CustomerType", oper)
        {
            this.listId = null; this.timeCreated = System.DateTime.Now; this.name = null; this.fullName = null; this.isActive = false; this.parent = null;
            this.sublevel = 0; this.isDeleted = false;
            this.qbListId = qbListId;
        }

        public CCustomerType()
                                : base("CustomerType")
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.fullName = null;
            this.isActive = false;
            this.parent = null;
            this.sublevel = 0;
            this.isDeleted = false;
            this.qbListId = null;
        }

        /// <summary>
        /// Callers get null, not text, for an entry whose fullName was never filled.
        /// </summary>
        public override string ToString()
        {
            if (this.fullName != null)
                return "customer type " + this.fullName;
            else
                return null;
        }

        private string QBListID
        {
            get
            {
                return this.qbListId;
            }
        }

        /// <summary>
        /// Returns null for a null command; otherwise the same command instance is cleared,
        /// rewritten and returned.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
                return null;

            cmdToUse.Parameters.Clear();

            // The row is kept and only flagged, inside the schema named by CDataEntity.dbUserName;
            // the only bound value is qbListId, which is null after the parameterless constructor.
            cmdToUse.CommandText = "UPDATE \"" + CDataEntity.dbUserName +
                "\".\"CustomerType\" SET IsActive = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
            cmdToUse.Parameters.AddWithValue("qbListID", qbListId);

            return cmdToUse;
        }
    }
}
