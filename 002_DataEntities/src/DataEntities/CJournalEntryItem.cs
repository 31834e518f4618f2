/*
 * Holds one journal entry line and passes the name "JournalEntryItem" to the CDataEntity base. The
 * keyed constructors store the parent entry id and the line id in private fields, which are read
 * only through the oddly cased getters journalentrY and lineiD. The parameterless constructor
 * leaves both null. Every constructor starts lineType as "Credit", billableStatus as "NotBillable"
 * and amount at 0.
 */
using System;
using System.Data.Odbc;

namespace DataEntities
{
    public class CJournalEntryItem : CDataEntity
    {
        public String lineType;
        public String account;
        public Double amount;
        public String memo;
        public String entity;
        public String billableStatus;

        private String journalEntry;
        private String lineId;

        public CJournalEntryItem(String journalEntry, String lineId, string oper) : base("JournalEntryItem", oper)
        {
            // Each new line starts as "Credit", so a debit line has to be set explicitly.
            lineType = "Credit";
            account = null;
            amount = 0;
            memo = null;
            entity = null;
            billableStatus = "NotBillable";
            this.journalEntry = journalEntry;
            this.lineId = lineId;
        }

        public CJournalEntryItem(String journalEntry, String lineId, Interop.QBFC12.ENTxnEventOperation oper) : base("JournalEntryItem", oper)
        {
            lineType = "Credit";
            account = null;
            amount = 0;
            memo = null;
            entity = null;
            billableStatus = "NotBillable";
            this.journalEntry = journalEntry;
            this.lineId = lineId;
        }

        /// <summary>
        /// Leaves both the parent entry link and the line id null.
        /// </summary>
        public CJournalEntryItem() : base("JournalEntryItem")
        {
            lineType = "Credit";
            account = null;
            amount = 0;
            memo = null;
            entity = null;
            billableStatus = "NotBillable";
            journalEntry = null;
            lineId = null;
        }

        String journalentrY
        {
            get
            {
                return journalEntry;
            }
        }

        String lineiD
        {
            get
            {
                return lineId;
            }
        }
    }
}
