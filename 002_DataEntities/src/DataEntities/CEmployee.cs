/*
 * Holds an employee record as public fields and passes the entity name "SalesRep", rather than a
 * name matching the class, to CDataEntity. Constructors that take an id store it only in the
 * private qbListId, with the operation given as text or as an ENListEventOperation value; the
 * parameterless constructor leaves it null. Every constructor sets text fields to null, isActive
 * and isDeleted to false, and the dates to the current time. ToString labels the record by name.
 * prepareDeleteCmd marks the matching "SalesRep" row inactive and deleted through a
 * caller-supplied OdbcCommand.
 */
namespace DataEntities
{

    using System;
    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CEmployee : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public string name;
        public bool isActive;
        public string salutation;
        public string firstName;
        public string middleName;
        public string lastName;
        public string addr1;
        public string addr2;
        public string addr3;
        public string addr4;
        public string addr5;
        public string city;
        public string state;
        public string postalCode;
        public string phone;
        public string mobile;
        public string pager;
        public string pagerPIN;
        public string altPhone;
        public string fax;
        public string SSN;
        public string email;
        public string type;
        public string gender;
        public System.DateTime hiredDate;
        public System.DateTime releasedDate;
        public System.DateTime birthDate;
        public string accountNumber;
        public string notes;
        public string billingRate;
        public bool isDeleted;
        /// <summary>
        /// Assigned only by the constructors; read by prepareDeleteCmd and the private QBListID
        /// property.
        /// </summary>
        private string qbListId;

        // Methods.
        public CEmployee(string qbListId, string oper)
                                : base("SalesRep", oper)
        {
            // listId stays null; the id argument goes only to qbListId.
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.isActive = false;
            this.salutation = null;
            this.firstName = null;
            this.middleName = null;
            this.lastName = null;
            this.addr1 = null;
            this.addr2 = null;
            this.addr3 = null;
            this.addr4 = null;
            this.addr5 = null;
            this.city = null;
            this.state = null;
            this.postalCode = null;
            this.phone = null;
            this.mobile = null;
            this.pager = null;
            this.pagerPIN = null;
            this.altPhone = null;
            this.fax = null;
            this.SSN = null;
            this.email = null;
            this.type = null;
            this.gender = null;
            // hiredDate, releasedDate and birthDate all start at the moment of construction, each
            // read separately from DateTime.Now.
            this.hiredDate = System.DateTime.Now;
            this.releasedDate = System.DateTime.Now;
            this.birthDate = System.DateTime.Now;
            this.accountNumber = null;
            this.notes = null;
            this.billingRate = null;
            this.isDeleted = false;
            this.qbListId = qbListId;
        }

        /// <summary>
        /// Same starting values as the string-operation constructor, written several to a line;
        /// only the type of oper differs.
        /// </summary>
        public CEmployee(string qbListId, Interop.QBFC12.ENListEventOperation oper)
                                : base("SalesRep", oper)
        {
            this.listId = null; this.timeCreated = System.DateTime.Now; this.name = null; this.isActive = false; this.salutation = null;
            this.firstName = null; this.middleName = null; this.lastName = null; this.addr1 = null; this.addr2 = null; this.addr3 = null; this.addr4 = null;
            this.addr5 = null; this.city = null; this.state = null; this.postalCode = null; this.phone = null; this.mobile = null; this.pager = null; this.pagerPIN = null;
            this.altPhone = null; this.fax = null; this.SSN = null; this.email = null; this.type = null; this.gender = null; this.hiredDate = System.DateTime.Now;
            this.releasedDate = System.DateTime.Now; this.birthDate = System.DateTime.Now; this.accountNumber = null; this.notes = null; this.billingRate = null;
            this.isDeleted = false;
            this.qbListId = qbListId;
        }

        public CEmployee()
                                : base("SalesRep")
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.isActive = false;
            this.salutation = null;
            this.firstName = null;
            this.middleName = null;
            this.lastName = null;
            this.addr1 = null;
            this.addr2 = null;
            this.addr3 = null;
            this.addr4 = null;
            this.addr5 = null;
            this.city = null;
            this.state = null;
            this.postalCode = null;
            this.phone = null;
            this.mobile = null;
            this.pager = null;
            this.pagerPIN = null;
            this.altPhone = null;
            this.fax = null;
            this.SSN = null;
            this.email = null;
            this.type = null;
            this.gender = null;
            this.hiredDate = System.DateTime.Now;
            this.releasedDate = System.DateTime.Now;
            this.birthDate = System.DateTime.Now;
            this.accountNumber = null;
            this.notes = null;
            this.billingRate = null;
            this.isDeleted = false;
            this.qbListId = null;
        }

        /// <summary>
        /// Uses name alone and returns null when it is unset; a name of "Rep 4" gives "employee Rep
        /// 4".
        /// </summary>
        public override string ToString()
        {
            if (this.name != null)
                return "employee " + this.name;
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
        /// Overrides the base delete command, reusing the caller's command and returning that same
        /// instance.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            // With no command there is nothing to prepare, so null goes back to the caller.
            if (cmdToUse == null)
                return null;

            // Earlier parameters on a reused command are dropped, so only the qbListID value below
            // is bound.
            cmdToUse.Parameters.Clear();

            // Targets the "SalesRep" table, the same name passed to the base constructor,
            // qualified by CDataEntity.dbUserName. The row stays in place with IsActive set to 0
            // and IsDeleted to 1.
            cmdToUse.CommandText = "UPDATE \"" + CDataEntity.dbUserName + "\".\"SalesRep\" SET IsActive = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
            // Binds the qbListId from construction, which is null after the parameterless
            // constructor.
            cmdToUse.Parameters.AddWithValue("qbListID", qbListId);

            return cmdToUse;
        }
    }
}
