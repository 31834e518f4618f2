/*
 * Holds one inventory location record and passes the name "Bin" to the CDataEntity base. The
 * string-operation constructor stores the given id in both the public listId and the private
 * qbListId; the parameterless one leaves both null. Both set qbLoaded to "Y". Unlike most classes
 * here, the key can be replaced after construction through the public qbListID property. ToString
 * labels the record by name.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryLocation : CDataEntity
    {
        public String listId;
        public DateTime timeCreated;
        public String name;
        public String description;
        public Boolean isActive;
        public String parentSite;
        public Boolean isDefaultSite;
        public String siteAddress;
        public String phone;
        public String fax;
        public String email;
        public String editSequence;
        public String qbLoaded;

        private String qbListId;

        /// <summary>
        /// The id argument becomes both listId and qbListId, so the two start equal. Only qbListId
        /// is reachable through the qbListID setter, so setting it later leaves listId unchanged.
        /// </summary>
        public CInventoryLocation(String listId, string oper) : base("Bin", oper)
        {
            this.listId = listId;
            timeCreated = DateTime.Now;
            name = null;
            description = null;
            isActive = false;
            parentSite = null;
            isDefaultSite = false;
            siteAddress = null;
            phone = null;
            fax = null;
            email = null;
            editSequence = null;
            qbLoaded = "Y";
            qbListId = listId;
        }

        public CInventoryLocation() : base("Bin")
        {
            listId = null;
            timeCreated = DateTime.Now;
            name = null;
            description = null;
            isActive = false;
            parentSite = null;
            isDefaultSite = false;
            siteAddress = null;
            phone = null;
            fax = null;
            email = null;
            editSequence = null;
            qbLoaded = "Y";
            qbListId = null;
        }

        /// <summary>
        /// Public read/write access to the key. It differs only in letter case from the private
        /// read-only QBListID below, and C# treats the two as separate members.
        /// </summary>
        public String qbListID
        {
            get
            {
                return qbListId;
            }
            set
            {
                qbListId = value;
            }
        }

        /// <summary>
        /// A null name is concatenated as empty text, giving "inventory location " with a trailing
        /// space.
        /// </summary>
        public override String ToString()
        {
            return "inventory location " + name;
        }

        String QBListID
        {
            get
            {
                return qbListId;
            }
        }
    }
}
