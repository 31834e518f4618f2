/*
 * Holds one journal entry header and passes the name "JournalEntry" to the CDataEntity base. The
 * keyed constructors copy the id into both listId and the private qbListId, while the
 * parameterless one leaves both null. All constructors set qbLoaded to "Y", isAdjustment to false
 * and both dates to the current time. ToString labels the entry by refNumber.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    public class CJournalEntry : CDataEntity
    {
        public String listId;
        public DateTime timeCreated;
        public Int32 txnNumber;
        public DateTime journalEntryDate;
        public String refNumber;
        public Boolean isAdjustment;
        public String qbLoaded;

        private String qbListId;

        /// <summary>
        /// The id is copied into both listId and qbListId.
        /// </summary>
        public CJournalEntry(String qbListId, string oper) : base("JournalEntry", oper)
        {
            listId = qbListId;
            timeCreated = DateTime.Now;
            txnNumber = 0;
            journalEntryDate = DateTime.Now;
            refNumber = null;
            isAdjustment = false;
            qbLoaded = "Y";
            this.qbListId = qbListId;
        }

        public CJournalEntry(String qbListId, Interop.QBFC12.ENTxnEventOperation oper) : base("JournalEntry", oper)
        {
            listId = qbListId;
            timeCreated = DateTime.Now;
            txnNumber = 0;
            journalEntryDate = DateTime.Now;
            refNumber = null;
            isAdjustment = false;
            qbLoaded = "Y";
            this.qbListId = qbListId;
        }

        public CJournalEntry() : base("JournalEntry")
        {
            listId = null;
            timeCreated = DateTime.Now;
            txnNumber = 0;
            journalEntryDate = DateTime.Now;
            refNumber = null;
            isAdjustment = false;
            qbLoaded = "Y";
            qbListId = null;
        }

        /// <summary>
        /// For example, refNumber "JE5" gives "journal entry #JE5", while a null or empty refNumber
        /// gives the fixed "no reference number" label.
        /// </summary>
        public override String ToString()
        {
            if (String.IsNullOrEmpty(refNumber))
            {
                return "journal entry with no reference number";
            }
            else
            {
                return "journal entry #" + refNumber;
            }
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
