/*
 * Holds one inventory site record and passes the name "Location" to the CDataEntity base. The id
 * given to the string-operation constructor goes only into the private qbListId, which stays
 * writable through the public qbListID property. locationId starts as a null boxed value.
 * editSequence is never assigned by either constructor, so it stays null. ToString labels the
 * record by name.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventorySite : CDataEntity
    {
        public System.ValueType locationId;
        public DateTime timeCreated;
        public String name;
        public String comment;
        public Boolean isActive;
        public String parentSite;
        public Boolean isDefaultSite;
        public String siteAddress;
        public String phone;
        public String fax;
        public String email;
        public String editSequence;

        private String qbListId;

        /// <summary>
        /// Unlike the location class, there is no listId field here, so the argument is stored only
        /// as qbListId.
        /// </summary>
        public CInventorySite(String listId, string oper) : base("Location", oper)
        {
            locationId = null;
            timeCreated = DateTime.Now;
            name = null;
            comment = null;
            isActive = false;
            parentSite = null;
            isDefaultSite = false;
            siteAddress = null;
            phone = null;
            fax = null;
            email = null;
            qbListId = listId;
        }

        public CInventorySite() : base("Location")
        {
            locationId = null;
            timeCreated = DateTime.Now;
            name = null;
            comment = null;
            isActive = false;
            parentSite = null;
            isDefaultSite = false;
            siteAddress = null;
            phone = null;
            fax = null;
            email = null;
            qbListId = null;
        }

        /// <summary>
        /// Read/write access to the key. It is a separate member from the private QBListID below,
        /// which differs only in letter case.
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
        /// A null name becomes empty text, giving "inventory site " with a trailing space.
        /// </summary>
        public override String ToString()
        {
            return "inventory site " + name;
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
