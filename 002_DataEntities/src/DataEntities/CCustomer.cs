/*
 * Holds a customer record as public fields on a CDataEntity named "Customer" and builds the
 * command that soft-deletes it. The constructors take the id with the operation as text or as an
 * ENListEventOperation value, or take nothing and leave the id null. All three start every text
 * field at null, both flags at false, the dates at the current time and creditLimit at -1.
 * ToString gives a label from fullName. prepareDeleteCmd turns a caller-supplied OdbcCommand into
 * an UPDATE that deactivates and flags the row matching qbListId.
 */
namespace DataEntities
{

    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CCustomer : CDataEntity
    {
        public string listId;
        public System.DateTime timeCreated;
        public string name;
        public string fullName;
        public bool isActive;
        public string parent;
        public int sublevel;
        public string companyName;
        public string salutation;
        public string firstName;
        public string middleName;
        public string lastName;
        public string billAddress;
        public string phone;
        public string altPhone;
        public string fax;
        public string email;
        public string contact;
        public string altContact;
        public string customerType;
        public string term;
        public string salesRep;
        public string salesTaxCode;
        public string itemSalesTax;
        public string resaleNumber;
        public string accountNumber;
        public double creditLimit;
        public string preferredPaymentMethod;
        public string jobStatus;
        public System.DateTime jobStartDate;
        public System.DateTime jobProjectedEndDate;
        public System.DateTime jobEndDate;
        public string jobDesc;
        public string jobType;
        public string notes;
        public string priceLevel;
        public string shipAddress;
        public string editSequence;
        public bool isDeleted;
        public string salesTaxCountry;
        /// <summary>
        /// Assigned only by the constructors; read by prepareDeleteCmd and the private QBListID
        /// property.
        /// </summary>
        private string qbListId;

        // Methods.
        public CCustomer(string qbListId, string oper)
                                : base("Customer", oper)
        {
            // listId stays null; the id argument goes only to the private qbListId.
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.fullName = null;
            this.isActive = false;
            this.parent = null;
            this.sublevel = 0;
            this.companyName = null;
            this.salutation = null;
            this.firstName = null;
            this.middleName = null;
            this.lastName = null;
            this.billAddress = null;
            this.phone = null;
            this.altPhone = null;
            this.fax = null;
            this.email = null;
            this.contact = null;
            this.altContact = null;
            this.customerType = null;
            this.term = null;
            this.salesRep = null;
            this.salesTaxCode = null;
            this.itemSalesTax = null;
            this.resaleNumber = null;
            this.accountNumber = null;
            // creditLimit starts at -1, the only negative starting value in this class, so an
            // untouched limit stays distinct from one set to zero.
            this.creditLimit = -1;
            this.preferredPaymentMethod = null;
            this.jobStatus = null;
            // The three job dates and timeCreated each take their own DateTime.Now reading, so
            // they can differ by a few ticks.
            this.jobStartDate = System.DateTime.Now;
            this.jobProjectedEndDate = System.DateTime.Now;
            this.jobEndDate = System.DateTime.Now;
            this.jobDesc = null;
            this.jobType = null;
            this.notes = null;
            this.priceLevel = null;
            this.shipAddress = null;
            this.editSequence = null;
            this.isDeleted = false;
            this.salesTaxCountry = null;
            this.qbListId = qbListId;
        }

        public CCustomer(string qbListId, Interop.QBFC12.ENListEventOperation oper)
                                : base("Customer", oper)
        {
            // Same starting values as the string-operation constructor, including creditLimit =
            // -1, written several to a line; only the type of oper differs.
            this.listId = null; this.timeCreated = System.DateTime.Now; this.name = null; this.fullName = null; this.isActive = false;
            this.parent = null; this.sublevel = 0; this.companyName = null; this.salutation = null; this.firstName = null;
            this.middleName = null; this.lastName = null; this.billAddress = null; this.phone = null; this.altPhone = null; this.fax = null;
            this.email = null; this.contact = null; this.altContact = null; this.customerType = null; this.term = null; this.salesRep = null; this.salesTaxCode = null;
            this.itemSalesTax = null; this.resaleNumber = null; this.accountNumber = null; this.creditLimit = -1; this.preferredPaymentMethod = null; this.jobStatus = null;
            this.jobStartDate = System.DateTime.Now; this.jobProjectedEndDate = System.DateTime.Now; this.jobEndDate = System.DateTime.Now; this.jobDesc = null; this.jobType = null;
            this.notes = null; this.priceLevel = null; this.shipAddress = null; this.editSequence = null; this.isDeleted = false; this.salesTaxCountry = null;
            this.qbListId = qbListId;
        }
        /// <summary>
        /// Leaves qbListId null, which the delete command would then bind as its key.
        /// </summary>
        public CCustomer()
                                : base("Customer")
        {
            this.listId = null;
            this.timeCreated = System.DateTime.Now;
            this.name = null;
            this.fullName = null;
            this.isActive = false;
            this.parent = null;
            this.sublevel = 0;
            this.companyName = null;
            this.salutation = null;
            this.firstName = null;
            this.middleName = null;
            this.lastName = null;
            this.billAddress = null;
            this.phone = null;
            this.altPhone = null;
            this.fax = null;
            this.email = null;
            this.contact = null;
            this.altContact = null;
            this.customerType = null;
            this.term = null;
            this.salesRep = null;
            this.salesTaxCode = null;
            this.itemSalesTax = null;
            this.resaleNumber = null;
            this.accountNumber = null;
            this.creditLimit = -1;
            this.preferredPaymentMethod = null;
            this.jobStatus = null;
            this.jobStartDate = System.DateTime.Now;
            this.jobProjectedEndDate = System.DateTime.Now;
            this.jobEndDate = System.DateTime.Now;
            this.jobDesc = null;
            this.jobType = null;
            this.notes = null;
            this.priceLevel = null;
            this.shipAddress = null;
            this.editSequence = null;
            this.isDeleted = false;
            this.salesTaxCountry = null;
            this.qbListId = null;
        }

        /// <summary>
        /// Returns null, not an empty string, when fullName is unset; a fullName of "Main" gives
        /// "customer Main".
        /// </summary>
        public override string ToString()
        {
            if (this.fullName != null)
                return "customer " + this.fullName;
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
        /// Overrides the base delete command. The caller's command instance is reused and returned,
        /// or null is returned when no command is given.
        /// </summary>
        protected override OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
                return null;

            // Clearing drops any parameters left from an earlier use of the same command, so only
            // the key added below is bound.
            cmdToUse.Parameters.Clear();

            // This statement removes no row. It sets IsActive to 0 and IsDeleted to 1 on the row
            // whose QBListID matches, in the table qualified by the schema name in
            // CDataEntity.dbUserName.
            cmdToUse.CommandText = "UPDATE \"" + CDataEntity.dbUserName +
                "\".\"Customer\" SET IsActive = 0, IsDeleted = 1 WHERE QBListID = :qbListID ;";
            // The key is the qbListId passed to the constructor; it is null after the
            // parameterless constructor.
            cmdToUse.Parameters.AddWithValue("qbListID", qbListId);

            return cmdToUse;
        }
    }
}
