/*
 * Keeps one connection and session with a QuickBooks company file, sends qbXML message sets
 * through it, and turns the records that come back into data entities that CDBInteraction writes.
 * A static table of record kinds drives the work: queryRequest builds a query for a kind, request
 * sends it and checks every status, and entitiesFromResponse parses each Ret element, filling
 * entity fields by reflection through fill and setField and adding the record's lines, addresses,
 * linked transactions, prices and units. The load methods run this over date ranges and pass the
 * entities to populateItemsToDb, while getEntities reads records by id when events arrive. A
 * one-slot semaphore serialises the connection state that checkConnection, disconnect and the
 * subscription calls share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using DataEntities;
using EventLogger;
using Interop.QBFC12;

namespace Galbevex.QBInteraction
{
    /// <summary>
    /// Handler of all interactions with QuickBooks: the session with the company file, the qbXML requests,
    /// the event subscriptions, and the turning of the records QuickBooks returns into data entities that
    /// CDBInteraction writes to the database.
    /// </summary>
    public class CQBInteraction
    {
        /// <summary>
        /// Results of checkConnection. Callers compare the returned int with these values, and
        /// checkConnection also returns 0 for any failure that maps to none of them.
        /// </summary>
        public enum QB_RESULT_CODE
        {
            /// <summary>
            /// The only value that checkConnection treats as success. Every other value makes it
            /// end the session and close the connection before it returns.
            /// </summary>
            SUCESSS = 1,
            // Another company file is open in QuickBooks.
            QUICKBOOKS_IS_ALREADY_RUNNING = -1,
            // This service already holds a session with the file.
            FILE_ALREADY_IN_USE_BY_ME = -2,
            // The file is open in a mode this service cannot share.
            FILE_ALREADY_IN_USE = -3
        }

        // HRESULTs of the session calls.
        private const int QB_FILE_NOT_FOUND = -2147220472;
        /// <summary>
        /// Raised by BeginSession when the file is open in a mode other than the one asked for.
        /// checkConnection retries once in multi-user mode before it reports FILE_ALREADY_IN_USE.
        /// </summary>
        private const int QB_OTHER_OPEN_MODE = -2147220464;
        /// <summary>
        /// Mapped by checkConnection to FILE_ALREADY_IN_USE_BY_ME.
        /// </summary>
        private const int QB_SESSION_ALREADY_BEGUN = -2147220477;

        /// <summary>
        /// Company file passed to BeginSession. When it is empty, checkConnection skips the check
        /// that the open file matches, so whichever file QuickBooks has open is accepted.
        /// </summary>
        public string QBFileName;
        /// <summary>
        /// Passed to OpenConnection2 each time a connection is opened, both for sessions and for
        /// subscription requests.
        /// </summary>
        public ENConnectionType ConnectionType;
        // Items touched by an upload; their quantities are read back afterwards.
        public ArrayList ItemIDs;

        /// <summary>
        /// One session manager is created per instance and reused across connects and disconnects.
        /// Its state is tracked by the two flags below.
        /// </summary>
        private QBSessionManager sessionManager;
        /// <summary>
        /// True between a successful OpenConnection2 and CloseConnection. It is read and written
        /// only while connectionSemaphore is held.
        /// </summary>
        private bool bConnected = false;
        /// <summary>
        /// True while a session with the file is begun. doRequestsFromXMLString reads it to decide
        /// whether it must connect first.
        /// </summary>
        private bool bSessionOpened = false;
        /// <summary>
        /// Mode of the current session. checkConnection resets it to single-user on every new
        /// session and switches it to multi-user only after the other-open-mode error.
        /// </summary>
        private ENOpenMode opMode = ENOpenMode.omSingleUser;
        /// <summary>
        /// Initial and maximum count of 1, so only one thread at a time changes the connection or
        /// session. It is not re-entrant, which is why checkConnection releases it before it calls
        /// disconnect.
        /// </summary>
        private Semaphore connectionSemaphore = new Semaphore(1, 1);

        /// <summary>
        /// Only stores settings and creates the session manager. No connection exists until
        /// checkConnection or a subscription request opens one.
        /// </summary>
        public CQBInteraction(string fileName, ENConnectionType connType)
        {
            QBFileName = fileName;
            ConnectionType = connType;
            ItemIDs = new ArrayList();
            sessionManager = new QBSessionManagerClass();
        }

        #region Connection

        /// <summary>
        /// Opens the connection and a session with the company file unless they are open. The session is begun
        /// single-user, or multi-user when the file is already open that way. With checkOpenMode the mode found
        /// becomes the handler's multi-user flag.
        /// </summary>
        public int checkConnection(bool checkOpenMode)
        {
            // Starts as success and is overwritten by any failure below, so success is reported
            // only when every step completed.
            int result = (int)QB_RESULT_CODE.SUCESSS;

            connectionSemaphore.WaitOne();
            try
            {
                // The connection is opened once and kept across sessions. A later call with
                // bConnected still true skips straight to the session.
                if (!bConnected)
                {
                    sessionManager.OpenConnection2("", "TorteNia", ConnectionType);
                    bConnected = true;
                }
                if (!bSessionOpened)
                {
                    // Every new session tries single-user first, even when an earlier session ran
                    // in multi-user mode.
                    opMode = ENOpenMode.omSingleUser;
                    // Runs at most twice: once single-user, and once more multi-user only if the
                    // first attempt failed because the file was open in the other mode.
                    while (!bSessionOpened)
                    {
                        try
                        {
                            sessionManager.BeginSession(QBFileName, opMode);
                            bSessionOpened = true;
                        }
                        catch (COMException ex)
                        {
                            // Any other error, or a second failure that already used multi-user,
                            // is rethrown to the outer catch. That catch turns the HRESULT into a
                            // result code, so the loop never repeats forever.
                            if (ex.ErrorCode != QB_OTHER_OPEN_MODE || opMode == ENOpenMode.omMultiUser)
                                throw;
                            opMode = ENOpenMode.omMultiUser;
                        }
                    }
                    // With a file name configured, the session counts only if QuickBooks opened
                    // that file, compared without regard to case. Otherwise the caller is told
                    // another file is open, and the code below closes everything.
                    if (!String.IsNullOrEmpty(QBFileName)
                        && !sessionManager.GetCurrentCompanyFileName().Equals(QBFileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = (int)QB_RESULT_CODE.QUICKBOOKS_IS_ALREADY_RUNNING;
                    }
                }
            }
            catch (COMException ex)
            {
                // Known session HRESULTs become result codes without logging. Any other COM error
                // is logged and gives 0.
                switch (ex.ErrorCode)
                {
                    case QB_FILE_NOT_FOUND:
                        // A file that cannot be found is reported the same way as another company
                        // file being open.
                        result = (int)QB_RESULT_CODE.QUICKBOOKS_IS_ALREADY_RUNNING;
                        break;
                    case QB_SESSION_ALREADY_BEGUN:
                        result = (int)QB_RESULT_CODE.FILE_ALREADY_IN_USE_BY_ME;
                        break;
                    case QB_OTHER_OPEN_MODE:
                        result = (int)QB_RESULT_CODE.FILE_ALREADY_IN_USE;
                        break;
                    default:
                        result = 0;
                        CQBHandler.getInstance().logException(ex);
                        break;
                }
            }
            catch (Exception ex)
            {
                result = 0;
                CQBHandler.getInstance().logException(ex);
            }
            // Released before the disconnect below, because disconnect waits on the same one-slot
            // semaphore and would block forever if it were still held.
            connectionSemaphore.Release();

            // On any failure both the session and the connection are closed, so the next call
            // starts from a fresh OpenConnection2.
            if (result != (int)QB_RESULT_CODE.SUCESSS)
            {
                disconnect(true);
            }
            else if (checkOpenMode)
            {
                // Only on success and when asked does the mode found become the handler's
                // multi-user flag. A multi-user session therefore sets the flag to true, and a
                // single-user one sets it to false.
                CQBHandler.getInstance().bIsMultiUserMode = (opMode == ENOpenMode.omMultiUser);
            }
            return result;
        }

        /// <summary>
        /// True only for an en-US, en-GB or en-CA culture whose currency decimal separator is a
        /// dot. For example, en-US with the separator changed to a comma gives false.
        /// </summary>
        public bool checkRegionalSettings()
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
            // Drops cached culture data so that changes to the user's regional settings made while
            // the process runs are seen.
            ci.ClearCachedData();

            return (ci.NumberFormat.CurrencyDecimalSeparator == "." &&
                     (ci.Name == "en-US" || ci.Name == "en-GB" || ci.Name == "en-CA"));
        }

        /// <summary>Ends the session with the company file; the connection stays open.</summary>
        public void disconnect()
        {
            // Keeps the connection open, so the next checkConnection only begins a new session.
            disconnect(false);
        }

        /// <summary>Ends the session, and with closeConnection also closes the connection (QuickBooks closes).</summary>
        public void disconnect(bool closeConnection)
        {
            // The flags are reset even if EndSession or CloseConnection throws, because those
            // errors are swallowed. A failed close still leaves the instance ready to reconnect.
            connectionSemaphore.WaitOne();
            if (bSessionOpened)
            {
                try
                {
                    sessionManager.EndSession();
                }
                catch (Exception)
                {
                }
                bSessionOpened = false;
            }
            if (closeConnection && bConnected)
            {
                try
                {
                    sessionManager.CloseConnection();
                }
                catch (Exception)
                {
                }
                bConnected = false;
            }
            connectionSemaphore.Release();
        }

        /// <summary>
        /// Keeps the session open after the request.
        /// </summary>
        public IMsgSetResponse doRequestsFromXMLString(string request)
        {
            return doRequestsFromXMLString(request, false);
        }

        /// <summary>
        /// Sends a qbXML message set, connecting first when needed. Returns null when there is no session or
        /// the request fails; with disconnectAfter the session is ended afterwards.
        /// </summary>
        public IMsgSetResponse doRequestsFromXMLString(string request, bool disconnectAfter)
        {
            // Remains null when the connection cannot be made or the call throws. Callers such as
            // request treat null as failure.
            IMsgSetResponse response = null;

            // Connects only when no session is open. checkConnection is called with checkOpenMode
            // false, so the handler's multi-user flag is left as it was.
            if (!bSessionOpened && checkConnection(false) != (int)QB_RESULT_CODE.SUCESSS)
                return null;
            try
            {
                // The caller's string is sent as it is. Wrapping it in a message set is up to the
                // caller, as request does through messageSet.
                response = sessionManager.DoRequestsFromXMLString(request);
            }
            catch (Exception ex)
            {
                CQBHandler.getInstance().logException(ex);
                response = null;
            }
            // Ends only the session; the connection stays open for later requests.
            if (disconnectAfter)
                disconnect();
            return response;
        }

        #endregion

        #region Record kinds

        /// <summary>
        /// A kind of QuickBooks record (the name of its query, Ret element and event type) and the entity that
        /// holds it in the database; for transactions and some lists also the line elements and their entity.
        /// </summary>
        private class Kind
        {
            /// <summary>
            /// Prefix shared by the kind's QueryRq, Ret and event type names. For example,
            /// "Invoice" gives InvoiceQueryRq and InvoiceRet.
            /// </summary>
            public string Name;
            /// <summary>
            /// Entity class built through Activator. It must have a constructor taking (string id,
            /// string operation), and its line entity one taking (string id, string lineId, string
            /// operation).
            /// </summary>
            public Type Entity;
            /// <summary>
            /// Transactions are queried by TxnID with a ModifiedDateRangeFilter. Lists are queried
            /// by ListID with ActiveStatus All.
            /// </summary>
            public bool IsTxn;
            /// <summary>
            /// Sales kinds are left out of the data subscription when the functionality is "INV".
            /// </summary>
            public bool IsSales;
            public string TypeValue;        // value of the entity's type field (itemType, termType, ...)
            /// <summary>
            /// Child element names of the record's lines. A comma-separated tag in the table
            /// becomes several names whose lines share one numbering, as with journal debit and
            /// credit lines.
            /// </summary>
            public string[] LineTags;
            public Type LineEntity;
            public string LineKey;          // path of the line's own id inside the line element
        }

        /// <summary>
        /// Base constructor of the table. The other helpers start from it and set more fields, so
        /// the calls can be nested as in the kinds table.
        /// </summary>
        private static Kind list(string name, Type entity, bool sales)
        {
            Kind k = new Kind();
            k.Name = name;
            k.Entity = entity;
            k.IsSales = sales;
            return k;
        }

        /// <summary>
        /// Sets transaction defaults: lines are keyed by TxnLineID. A null lineTag leaves LineTags
        /// null, so no lines are read unless lines() supplies them.
        /// </summary>
        private static Kind txn(string name, Type entity, bool sales, string lineTag, Type lineEntity)
        {
            Kind k = list(name, entity, sales);
            k.IsTxn = true;
            k.LineTags = lineTag == null ? null : lineTag.Split(',');
            k.LineEntity = lineEntity;
            k.LineKey = "TxnLineID";
            return k;
        }

        /// <summary>
        /// Returns the same object, so it can wrap list() or txn() inside the table.
        /// </summary>
        private static Kind typed(Kind k, string typeValue)
        {
            k.TypeValue = typeValue;
            return k;
        }

        /// <summary>
        /// Overrides the line settings of a kind. This is used for lists with lines and for
        /// transactions whose lines are keyed by something other than TxnLineID.
        /// </summary>
        private static Kind lines(Kind k, string lineTag, Type lineEntity, string lineKey)
        {
            k.LineTags = lineTag.Split(',');
            k.LineEntity = lineEntity;
            k.LineKey = lineKey;
            return k;
        }

        // Lists come before transactions, so the records a transaction refers to are written first.
        private static readonly Kind[] kinds = new Kind[] {
            list("Account", typeof(CAccount), false),
            list("Class", typeof(CClass), false),
            list("UnitOfMeasureSet", typeof(CUnitOfMeasureSet), false),
            list("InventorySite", typeof(CInventorySite), false),
            list("SalesTaxCode", typeof(CSalesTaxCode), false),
            list("ItemSalesTax", typeof(CItemSalesTax), false),
            typed(list("StandardTerms", typeof(CTerm), false), "Standard"),
            typed(list("DateDrivenTerms", typeof(CTerm), false), "DateDriven"),
            list("VendorType", typeof(CVendorType), false),
            list("Vendor", typeof(CVendor), false),
            typed(list("ItemInventory", typeof(CInventoryItem), false), "InventoryPart"),
            lines(typed(list("ItemInventoryAssembly", typeof(CInventoryItem), false), "InventoryAssembly"),
                "ItemInventoryAssemblyLine", typeof(CInventoryAssemblyLine), "ItemInventoryRef/ListID"),
            typed(list("ItemService", typeof(CInventoryItem), false), "Service"),
            typed(list("ItemOtherCharge", typeof(CInventoryItem), false), "OtherCharge"),
            typed(list("ItemNonInventory", typeof(CInventoryItem), false), "NotSupported"),
            typed(list("ItemDiscount", typeof(CInventoryItem), false), "NotSupported"),
            typed(list("ItemSubtotal", typeof(CInventoryItem), false), "NotSupported"),
            typed(list("ItemPayment", typeof(CInventoryItem), false), "NotSupported"),
            list("CustomerType", typeof(CCustomerType), true),
            list("PaymentMethod", typeof(CPaymentMethod), true),
            list("SalesRep", typeof(CSalesRep), true),
            lines(list("PriceLevel", typeof(CPriceLevel), true), "PriceLevelPerItemRet", typeof(CPriceLevelItem), "ItemRef/ListID"),
            list("Customer", typeof(CCustomer), true),
            txn("ItemReceipt", typeof(CInventoryReceipt), false, "ItemLineRet", typeof(CInventoryReceiptItem)),
            lines(txn("BuildAssembly", typeof(CBuildAssembly), false, null, null),
                "ComponentItemLineRet", typeof(CBuildAssemblyItem), "ItemRef/ListID"),
            txn("TransferInventory", typeof(CTransfer), false, "TransferInventoryLineRet", typeof(CTransferItem)),
            txn("Check", typeof(CCheck), false, "ItemLineRet", typeof(CCheckItem)),
            typed(txn("CreditCardCharge", typeof(CCreditCard), false, "ItemLineRet", typeof(CCreditCardItem)), "CreditCardCharge"),
            typed(txn("CreditCardCredit", typeof(CCreditCard), false, "ItemLineRet", typeof(CCreditCardItem)), "CreditCardCredit"),
            txn("JournalEntry", typeof(CJournalEntry), false, "JournalDebitLine,JournalCreditLine", typeof(CJournalEntryItem)),
            txn("SalesOrder", typeof(CSalesOrder), true, "SalesOrderLineRet", typeof(CSalesOrderItem)),
            txn("Invoice", typeof(CInvoice), true, "InvoiceLineRet", typeof(CInvoiceItem)),
            txn("SalesReceipt", typeof(CReceipt), true, "SalesReceiptLineRet", typeof(CReceiptItem)),
            txn("CreditMemo", typeof(CCreditMemo), true, "CreditMemoLineRet", typeof(CCreditMemoItem)),
            lines(txn("ReceivePayment", typeof(CPayment), true, null, null), "AppliedToTxnRet", typeof(CPaymentItem), "TxnID"),
            txn("Charge", typeof(CCharge), true, null, null)
        };

        // qbXML names whose entity field has another name; the natural name (without "Ref") is tried first.
        private static readonly Dictionary<string, string[]> aliases = new Dictionary<string, string[]> {
            { "ListID", new[] { "qbListId" } },
            { "TxnID", new[] { "listId" } },
            { "TermsRef", new[] { "term" } },
            { "ItemRef", new[] { "inventoryItem" } },
            { "ItemInventoryRef", new[] { "InventoryItem" } },
            { "ItemInventoryAssemblyRef", new[] { "inventoryAssembly" } },
            { "UnitOfMeasureSetRef", new[] { "unitOfMeasureSet" } },
            { "OverrideUOMSetRef", new[] { "unitOfMeasureSet" } },
            { "UnitOfMeasureType", new[] { "type" } },
            { "InventorySiteRef", new[] { "locationId" } },
            { "InventorySiteLocationRef", new[] { "locatorId" } },
            { "FromInventorySiteRef", new[] { "fillLocationId" } },
            { "ToInventorySiteRef", new[] { "recvLocationId" } },
            { "FromInventorySiteLocationRef", new[] { "filllocatorId" } },
            { "ToInventorySiteLocationRef", new[] { "receivelocatorId" } },
            { "QuantityTransferred", new[] { "OrderQuantity", "FillQuantity", "ReceiveQuantity" } },
            { "QuantityOnHand", new[] { "totalQuantityOnHand" } },
            { "QuantityOnOrder", new[] { "totalQuantityOnOrder" } },
            { "QuantityOnSalesOrder", new[] { "totalQuantityOnSalesOrder" } },
            { "Invoiced", new[] { "invoicedQuantity" } },
            { "SiteDesc", new[] { "comment", "description" } },
            { "PriceLevelType", new[] { "type" } },
            { "PriceLevelFixedPercentage", new[] { "fixedPercentage" } },
            { "StdDueDays", new[] { "DueDays" } },
            { "DayOfMonthDue", new[] { "DueDays" } },
            { "StdDiscountDays", new[] { "DiscountDays" } },
            { "ItemSalesTaxRef", new[] { "itemTax" } },
            { "CustomerSalesTaxCodeRef", new[] { "customerTaxCode" } },
            { "SalesTaxCodeRef", new[] { "taxCode" } },
            { "SalesTaxPercentage", new[] { "taxPercentage" } },
            { "SalesTaxTotal", new[] { "taxTotal" } },
            { "CheckNumber", new[] { "check" } },
            { "TxnType", new[] { "appliedToTransactionType", "childTxnType" } },
            { "TxnDate", new[] { "childTxnDate" } },
            { "RefNumber", new[] { "childRefNumber" } },
            { "SerialNumber", new[] { "itemNumber" } },
            { "LotNumber", new[] { "itemNumber" } },
            { "Note", new[] { "vendorAddressNote" } },
            { "Desc", new[] { "salesDesc" } },
            { "Price", new[] { "salesPrice" } },
            { "AccountRef", new[] { "incomeAccount" } }
        };

        // Aggregates whose fields belong to the record itself.
        private static readonly string[] flattened = { "SalesOrPurchase", "SalesAndPurchase", "VendorAddress" };

        /// <summary>
        /// Linear search returning the first kind with the exact, case-sensitive name, or null for
        /// a type the table lacks. getEntities treats null as nothing to read.
        /// </summary>
        private static Kind findKind(string name)
        {
            foreach (Kind k in kinds)
                if (k.Name == name)
                    return k;
            return null;
        }

        #endregion

        #region Requests

        /// <summary>
        /// Formats with the invariant culture and no zone, as year-month-day, "T", then
        /// hours:minutes:seconds. Local digit or calendar settings therefore never change the
        /// request.
        /// </summary>
        private static string qbDate(DateTime d)
        {
            return d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        // Times before 1990 mean everything (a first download).
        private static bool isSet(DateTime d)
        {
            // DateTime.MaxValue also counts as unset, so loads that pass it as the upper bound
            // send no ToModifiedDate.
            return d > new DateTime(1990, 1, 1) && d < DateTime.MaxValue;
        }

        private static string messageSet(string requests)
        {
            // continueOnError lets QuickBooks answer every request in the set even after one
            // fails. request then checks each answer's status itself. The qbXML version is
            // CQBHandler.QBXMLVersion with ".0" appended, so 12 gives "12.0".
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><?qbxml version=\"" + CQBHandler.QBXMLVersion + ".0\"?>" +
                "<QBXML><QBXMLMsgsRq onError=\"continueOnError\">" + requests + "</QBXMLMsgsRq></QBXML>";
        }

        private static string subscriptionSet(string requests)
        {
            // Subscription requests use their own message-set element and have no onError
            // attribute.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><?qbxml version=\"" + CQBHandler.QBXMLVersion + ".0\"?>" +
                "<QBXML><QBXMLSubscriptionMsgsRq>" + requests + "</QBXMLSubscriptionMsgsRq></QBXML>";
        }

        private static string element(string name, string value)
        {
            // The value is escaped with SecurityElement.Escape, so names or ids containing &, < or
            // quotes still give well-formed qbXML.
            return "<" + name + ">" + SecurityElement.Escape(value) + "</" + name + ">";
        }

        /// <summary>Query of one kind: by the ids given, or else modified between from and to.</summary>
        private static string queryRequest(Kind k, ICollection ids, DateTime from, DateTime to, bool withDetails)
        {
            // The request is built as follows. Given ids, it asks for exactly those records.
            // Otherwise it filters by modification time, and transactions also get their lines and
            // linked transactions when withDetails is set.
            StringBuilder sb = new StringBuilder();
            sb.Append("<").Append(k.Name).Append("QueryRq requestID=\"1\">");
            if (ids != null)
            {
                // One TxnID or ListID element per id, so a single request returns all the records
                // wanted.
                foreach (object id in ids)
                    sb.Append(element(k.IsTxn ? "TxnID" : "ListID", id.ToString()));
            }
            else if (k.IsTxn)
            {
                // With neither bound set, as in a first download, the filter is left out and every
                // transaction is returned.
                if (isSet(from) || isSet(to))
                {
                    sb.Append("<ModifiedDateRangeFilter>");
                    if (isSet(from)) sb.Append(element("FromModifiedDate", qbDate(from)));
                    if (isSet(to)) sb.Append(element("ToModifiedDate", qbDate(to)));
                    sb.Append("</ModifiedDateRangeFilter>");
                }
            }
            else
            {
                // Asks for inactive records as well as active ones, so records made inactive are
                // still read back and updated.
                sb.Append("<ActiveStatus>All</ActiveStatus>");
                if (isSet(from)) sb.Append(element("FromModifiedDate", qbDate(from)));
                if (isSet(to)) sb.Append(element("ToModifiedDate", qbDate(to)));
            }
            if (k.IsTxn && withDetails)
            {
                // Lines are requested only for kinds that have LineTags; ReceivePayment and
                // BuildAssembly get them through lines(). Linked transactions are requested for
                // every transaction kind.
                if (k.LineTags != null)
                    sb.Append("<IncludeLineItems>true</IncludeLineItems>");
                sb.Append("<IncludeLinkedTxns>true</IncludeLinkedTxns>");
            }
            sb.Append("</").Append(k.Name).Append("QueryRq>");
            return sb.ToString();
        }

        /// <summary>
        /// Sends a message set and checks the status of every answer: 0 is success, 1 means nothing was found,
        /// with idsAsked an answer naming unknown ids is accepted too. Returns null on a failure.
        /// </summary>
        private IMsgSetResponse request(string requests, bool idsAsked)
        {
            // The requests are wrapped in a message set and sent without ending the session
            // afterwards.
            IMsgSetResponse response = doRequestsFromXMLString(messageSet(requests), false);

            if (null == response)
                return null;
            for (int i = 0; i < response.ResponseList.Count; i++)
            {
                IResponse r = response.ResponseList.GetAt(i);
                // Status 1 (nothing found) always passes. When ids were asked for, even error
                // statuses pass, so that unknown or deleted ids do not void the answers for the
                // other ids. Any other error answer fails the whole set, logs it and returns null.
                if (r.StatusCode > 1 && !idsAsked && r.StatusSeverity == "Error")
                {
                    CQBHandler.getInstance().logMessage("QuickBooks refused a request: " + r.StatusMessage, SeverityStatus.Error);
                    return null;
                }
            }
            return response;
        }

        /// <summary>
        /// Parses the response's XML and collects the Ret elements directly under each response of
        /// the set. Records from several responses in one message set are therefore gathered into
        /// one list.
        /// </summary>
        private static List<XmlElement> rets(IMsgSetResponse response, string retName)
        {
            List<XmlElement> result = new List<XmlElement>();
            XmlDocument doc = new XmlDocument();
            // No resolver is set, so the document is parsed without fetching any external
            // resource.
            doc.XmlResolver = null;
            doc.LoadXml(response.ToXMLString());
            foreach (XmlNode n in doc.SelectNodes("/QBXML/QBXMLMsgsRs/*/" + retName))
                result.Add((XmlElement)n);
            return result;
        }

        /// <summary>
        /// Returns null both when the parent is null and when the path matches nothing. Callers use
        /// ?? to fall back to another element.
        /// </summary>
        private static string text(XmlNode parent, string path)
        {
            XmlNode n = parent == null ? null : parent.SelectSingleNode(path);
            return n == null ? null : n.InnerText;
        }

        #endregion

        #region Records to entities

        /// <summary>
        /// Reads the records of one kind (a list or transaction event type) with the given ids and returns them as
        /// entities, each record followed by its addresses, lines and linked transactions. A Delete returns the
        /// records to delete; a Merge (ownerIDs holds the record each was merged into) reads both records and
        /// deletes the one QuickBooks no longer has. A Void reads the voided transaction.
        /// </summary>
        public CDataEntity[] getEntities(string type, ArrayList ids, ArrayList ownerIDs, string operation, bool withDetails)
        {
            // Every return path gives an array, possibly empty, except a failed query, which
            // returns null. A caller can tell "nothing to do" from "QuickBooks refused".
            ArrayList result = new ArrayList();
            Kind k = findKind(type);

            if (k == null || ids == null || ids.Count == 0)
                return (CDataEntity[])result.ToArray(typeof(CDataEntity));

            // A delete needs no query, because QuickBooks no longer has the record. Entities
            // marked Delete are built from the ids alone.
            if (operation == "Delete")
            {
                foreach (object id in ids)
                    result.AddRange(deleteEntities(k, id.ToString()));
                return (CDataEntity[])result.ToArray(typeof(CDataEntity));
            }

            // Duplicate and null ids are dropped, so each record is asked for once.
            ArrayList wanted = new ArrayList();
            foreach (object id in ids)
                if (id != null && !wanted.Contains(id))
                    wanted.Add(id);
            // For a merge, the records the ids were merged into are read as well, so the surviving
            // record is refreshed in the same request.
            if (operation == "Merge" && ownerIDs != null)
                foreach (object id in ownerIDs)
                    if (id != null && !wanted.Contains(id))
                        wanted.Add(id);

            // Every operation other than Add, including Merge and Void, is written as Modify.
            string oper = (operation == "Add") ? "Add" : "Modify";
            // The query runs with idsAsked true, so ids that QuickBooks no longer knows, such as
            // the merged-away record, do not fail the request.
            IMsgSetResponse response = request(queryRequest(k, wanted, DateTime.MinValue, DateTime.MinValue, withDetails), true);
            if (null == response)
                return null;
            result.AddRange(entitiesFromResponse(k, response, oper, withDetails));

            // Whichever requested id did not come back is the record that disappeared in the
            // merge, and it is deleted. For example, if A was merged into B, only B returns, so A
            // is deleted. Only ListIDs are compared, because merges happen on list records.
            if (operation == "Merge")
            {
                List<string> found = new List<string>();
                foreach (XmlElement ret in rets(response, k.Name + "Ret"))
                    found.Add(text(ret, "ListID"));
                foreach (object id in wanted)
                    if (!found.Contains(id.ToString()))
                        result.AddRange(deleteEntities(k, id.ToString()));
            }
            return (CDataEntity[])result.ToArray(typeof(CDataEntity));
        }

        /// <summary>Customers of a response (for example the record sent back with a 3200 answer).</summary>
        public ArrayList getCustomersFromQBResponse(IMsgSetResponse resp, string operation, bool withDetails)
        {
            // Uses the Customer kind, so addresses and other parts come back with the customer
            // when withDetails is set.
            return entitiesFromResponse(findKind("Customer"), resp, operation, withDetails);
        }

        /// <summary>Inventory sites (locations) and bins of a response.</summary>
        public ArrayList getInventorySitesFromQBResponse(IMsgSetResponse resp, string operation, bool withDetails)
        {
            return entitiesFromResponse(findKind("InventorySite"), resp, operation, withDetails);
        }

        /// <summary>Inventory items and assemblies with the given ids, with their current quantities.</summary>
        public ArrayList getInventoryItemsQtys(ArrayList itemIDs)
        {
            // Both item kinds are asked for with the same ids. An id belongs to only one kind, and
            // the other query answers with unknown ids, which is accepted because idsAsked is
            // true.
            ArrayList result = new ArrayList();

            // An empty or null list returns an empty result without contacting QuickBooks.
            if (itemIDs == null || itemIDs.Count == 0)
                return result;
            foreach (string name in new[] { "ItemInventory", "ItemInventoryAssembly" })
            {
                Kind k = findKind(name);
                IMsgSetResponse response = request(queryRequest(k, itemIDs, DateTime.MinValue, DateTime.MinValue, true), true);
                // If either query fails, the whole result is discarded and null is returned.
                // Callers such as updateInventoryQtyforItemstoDB then write nothing.
                if (null == response)
                    return null;
                result.AddRange(entitiesFromResponse(k, response, "Modify", true));
            }
            return result;
        }

        /// <summary>The ItemSitesQuery answer (quantity on hand per site and bin) of one item, as qbXML.</summary>
        public string getQOHOnBin(string itemListID)
        {
            // Filters the item-sites query by the item's ListID. The raw response XML is returned
            // for the caller to parse.
            IMsgSetResponse response = request("<ItemSitesQueryRq requestID=\"1\"><ItemSiteFilter><ItemFilter>" +
                element("ListID", itemListID) + "</ItemFilter></ItemSiteFilter></ItemSitesQueryRq>", true);
            return (null == response) ? null : response.ToXMLString();
        }

        private ArrayList deleteEntities(Kind k, string id)
        {
            ArrayList result = new ArrayList();

            // A site id may belong either to a site or to a bin, which is also stored as a site in
            // QuickBooks. Both rows are deleted, so whichever exists goes.
            if (k.Name == "InventorySite")
            {
                result.Add(new CInventorySite(id, "Delete"));
                result.Add(new CInventoryLocation(id, "Delete"));
            }
            else if (k.Name == "UnitOfMeasureSet")
            {
                // U/M sets are keyed by the part of the ListID before the dash, the same key
                // recordEntities writes.
                result.Add(new CUnitOfMeasureSet(unitSetId(id), "Delete"));
            }
            else
            {
                result.Add(createEntity(k.Entity, id, "Delete"));
            }
            return result;
        }

        private static CDataEntity createEntity(Type entity, params object[] args)
        {
            // Picks the constructor that matches the arguments. Kinds in the table must therefore
            // provide the (id, operation) and (id, lineId, operation) forms used below.
            return (CDataEntity)Activator.CreateInstance(entity, args);
        }

        // The database keys a U/M set by the part of its ListID before the dash.
        private static string unitSetId(string listId)
        {
            // For example, "80000001-1234567890" gives "80000001". An id without a dash, or null,
            // is returned unchanged.
            int dash = listId == null ? -1 : listId.IndexOf('-');
            return dash < 0 ? listId : listId.Substring(0, dash);
        }

        private ArrayList entitiesFromResponse(Kind k, IMsgSetResponse response, string oper, bool withDetails)
        {
            ArrayList result = new ArrayList();
            // The parsers are chosen by kind name, so a kind's Ret element must be named exactly
            // Name + "Ret".
            List<XmlElement> records = rets(response, k.Name + "Ret");

            // The kinds Module1 has a parser for.
            if (k.Name == "SalesRep")
                return Module1.extractSalesRep(response, oper, withDetails) ?? result;

            // Oldest first, so the last entity carries the newest modification time.
            records.Sort((a, b) => parseDate(text(a, "TimeModified")).CompareTo(parseDate(text(b, "TimeModified"))));
            // Records missing TimeModified parse to DateTime.MinValue and sort first.
            foreach (XmlElement ret in records)
                result.AddRange(recordEntities(k, ret, oper, withDetails));

            // The units of all sets in the response are added after every set's own entity has
            // been added.
            if (k.Name == "UnitOfMeasureSet" && records.Count > 0)
                result.AddRange(unitSetItems(response, records, oper));
            return result;
        }

        /// <summary>The entity of one record followed by the entities of its parts.</summary>
        private ArrayList recordEntities(Kind k, XmlElement ret, string oper, bool withDetails)
        {
            // The first element is always the record's own entity. Its parts follow, so the
            // database writes the record before the rows that refer to it.
            ArrayList result = new ArrayList();
            ArrayList parts = new ArrayList();
            string id = text(ret, k.IsTxn ? "TxnID" : "ListID");
            CDataEntity entity;

            // A site with a parent is a bin and becomes a CInventoryLocation. A site without one
            // becomes a CInventorySite.
            if (k.Name == "InventorySite" && ret["ParentSiteRef"] != null)
                entity = new CInventoryLocation(id, oper);  // a site within a site is a bin
            else if (k.Name == "UnitOfMeasureSet")
                entity = new CUnitOfMeasureSet(unitSetId(id), oper);
            else
                entity = createEntity(k.Entity, id, oper);

            // parts is passed only with details, so addresses become separate rows only then.
            // Address key fields on the record are set either way.
            fill(entity, ret, id, oper, withDetails ? parts : null);
            // Kinds sharing one entity class are told apart by a type field. The value goes into
            // whichever of the three field names the entity has.
            if (k.TypeValue != null)
                setField(entity, new[] { "itemType", "termType", "creditCardType" }, k.TypeValue);
            result.Add(entity);

            if (withDetails && k.LineTags != null)
            {
                // The lines replace the lines stored before.
                result.Add(createEntity(k.LineEntity, id, "%", "Delete"));
                // One counter across all tags, so journal debit and credit lines get one running
                // itemOrder.
                int order = 0;
                foreach (string tag in k.LineTags)
                {
                    // The lines are searched among all descendants, so lines nested in groups are
                    // found as well.
                    foreach (XmlNode n in ret.SelectNodes(".//" + tag))
                    {
                        // Lines without their own key get their position plus one. For example,
                        // the third unkeyed line gets lineId "3" and itemOrder "2".
                        string lineId = text(n, k.LineKey) ?? (order + 1).ToString(CultureInfo.InvariantCulture);
                        CDataEntity line = createEntity(k.LineEntity, id, lineId, oper);
                        fill(line, (XmlElement)n, id, oper, parts);
                        setField(line, new[] { "itemOrder" }, (order++).ToString(CultureInfo.InvariantCulture));
                        if (tag.StartsWith("Journal"))
                            setField(line, new[] { "lineType" }, tag.Substring(7, tag.Length - 11));
                        // Runs after fill, so any unitOfMeasureSet the line carried is already in
                        // the field when the unit is resolved.
                        resolveUnit(line, text(n, "ItemRef/ListID"), text(n, "UnitOfMeasure"));
                        parts.Add(line);
                    }
                }
            }
            // Linked transactions are keyed by this record's id and the linked TxnID. They get no
            // parts list, so their addresses are not read.
            if (withDetails && k.IsTxn)
            {
                foreach (XmlNode n in ret.SelectNodes("LinkedTxn"))
                {
                    CDataEntity linked = new CLinkedTxn(id, text(n, "TxnID"), oper);
                    fill(linked, (XmlElement)n, id, oper, null);
                    parts.Add(linked);
                }
            }
            // Pricing rows need the item's salesPrice and purchaseCost, which fill has just set on
            // the entity.
            if (withDetails && k.Entity == typeof(CInventoryItem))
                parts.AddRange(itemPricing((CInventoryItem)entity, id, text(ret, "UnitOfMeasureSetRef/ListID")));
            // The units are read whether or not withDetails is set, and each is keyed by
            // "Name(Abbreviation)".
            if (k.Name == "UnitOfMeasureSet")
            {
                foreach (XmlNode n in ret.SelectNodes("BaseUnit|RelatedUnit"))
                {
                    CUnitOfMeasure unit = new CUnitOfMeasure(unitId(n), oper);
                    fill(unit, (XmlElement)n, id, oper, null);
                    parts.Add(unit);
                }
            }

            // Parts have no TimeModified of their own in the record, so they take the parent's.
            foreach (CDataEntity part in parts)
                part.timeModified = entity.timeModified;
            result.AddRange(parts);
            return result;
        }

        private static string unitId(XmlNode unit)
        {
            // For example, a unit named "Box" abbreviated "bx" gives "Box(bx)". resolveUnit,
            // itemPricing and unitSetItems rely on this same form.
            return text(unit, "Name") + "(" + text(unit, "Abbreviation") + ")";
        }

        /// <summary>
        /// Sets the entity's public fields from the child elements of a record by their names: a reference gives
        /// its ListID, an address its own Address row (the field holds the row's key), other aggregates are
        /// skipped unless their fields belong to the record.
        /// </summary>
        private void fill(CDataEntity entity, XmlElement ret, string id, string oper, ArrayList parts)
        {
            // Reached through the "TxnDate" element, so that, for example, an entity whose
            // TableName is "Invoice" also receives the date in an "InvoiceDate" field.
            string dateField = entity.TableName + "Date";

            foreach (XmlNode node in ret.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                    continue;
                // Candidate field names are tried in order by setField: the element name without
                // "Ref", then any TableName date field, then the aliases. The first field the
                // entity has wins.
                string name = e.Name;
                bool isRef = name.EndsWith("Ref");
                string[] alias;
                aliases.TryGetValue(name, out alias);
                List<string> fields = new List<string>();
                fields.Add(isRef ? name.Substring(0, name.Length - 3) : name);
                if (name == "TxnDate")
                    fields.Add(dateField);
                if (alias != null)
                    fields.AddRange(alias);

                if (isRef)
                {
                    // A reference gives its ListID, or its FullName when it has no ListID.
                    string value = text(e, "ListID") ?? text(e, "FullName");
                    // U/M set references are cut to the part before the dash, so they match the
                    // key used for CUnitOfMeasureSet.
                    if (name == "UnitOfMeasureSetRef" || name == "OverrideUOMSetRef")
                        value = unitSetId(value);
                    setField(entity, fields.ToArray(), value);
                }
                else if (e.SelectSingleNode("*") == null)
                {
                    // A leaf element is set from its text, converted to the field's type by
                    // setField.
                    setField(entity, fields.ToArray(), e.InnerText);
                }
                else if (name.EndsWith("Address") && hasField(entity, name))
                {
                    // Address rows are keyed by "bill_", "ship_", ... and the record's id.
                    string key = name.Substring(0, name.Length - 7).ToLowerInvariant() + "_" + id;
                    setField(entity, new[] { name }, key);
                    // Without parts the record still points at the address key, but no CAddress
                    // row is built.
                    if (parts != null)
                    {
                        CAddress address = new CAddress(key, "Modify");
                        fill(address, e, id, oper, null);
                        parts.Add(address);
                    }
                }
                else if (Array.IndexOf(flattened, name) >= 0)
                {
                    // The children of these aggregates are filled into the same entity, so, for
                    // example, a price inside SalesOrPurchase lands in the item's own field.
                    fill(entity, e, id, oper, parts);
                }
            }
        }

        private static FieldInfo field(object entity, string name)
        {
            try
            {
                // Fields are matched without regard to case, so qbXML names in PascalCase fit
                // camelCase fields.
                return entity.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            }
            catch (AmbiguousMatchException)
            {
                // Two fields differing only in case make the lookup ambiguous, and the name is
                // then treated as absent.
                return null;
            }
        }

        private static bool hasField(object entity, string name)
        {
            FieldInfo f = field(entity, name);
            // Only a string field can hold an address key.
            return f != null && f.FieldType == typeof(string);
        }

        /// <summary>Sets the first of the named fields the entity has, converted to the field's type.</summary>
        private void setField(object entity, string[] names, string value)
        {
            foreach (string name in names)
            {
                FieldInfo f = field(entity, name);
                if (f == null)
                    continue;
                // Fields of types not handled here are skipped, so the next candidate name gets
                // its turn.
                Type t = f.FieldType;
                try
                {
                    if (t == typeof(string))
                        f.SetValue(entity, value);
                    else if (t == typeof(DateTime))
                        f.SetValue(entity, parseDate(value));
                    else if (t == typeof(bool))
                        f.SetValue(entity, XmlConvert.ToBoolean(value));
                    else if (t == typeof(int))
                        f.SetValue(entity, int.Parse(value, CultureInfo.InvariantCulture));
                    else if (t == typeof(double))
                        f.SetValue(entity, double.Parse(value, CultureInfo.InvariantCulture));
                    else if (t == typeof(ValueType))
                        f.SetValue(entity, localLocation(value));  // the database's own key of a site
                    else
                        continue;
                }
                catch (FormatException)
                {
                }
                // The first field found whose type is handled ends the search even if the value
                // failed to parse. In that case the field keeps its previous value and later
                // candidate names are not tried.
                return;
            }
        }

        private static DateTime parseDate(string value)
        {
            // A null value gives DateTime.MinValue. Times without a zone are taken as local time.
            return value == null ? DateTime.MinValue
                : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
        }

        #endregion

        #region Database look-ups

        /// <summary>
        /// Runs a scalar query on the database handler's shared command, inside its current
        /// transaction. Returns null when there is no database, no command, no row, or a NULL
        /// value.
        /// </summary>
        private static object lookup(string sql, params object[] values)
        {
            CDBInteraction db = CDBInteraction.getInstance();
            if (db == null || db.Command == null)
                return null;
            OdbcCommand cmd = db.Command;
            // The parameters are cleared both before and after, so parameters from this or any
            // other use of the shared command never carry over.
            cmd.Parameters.Clear();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add(new OdbcParameter("p" + i, values[i]));
            // Joined to the handler's open transaction, so the query can see rows written earlier
            // in the same transaction, such as units loaded before the transactions.
            cmd.Transaction = db.Transaction;
            object result = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return (result == DBNull.Value) ? null : result;
        }

        private static object localLocation(string qbListId)
        {
            return lookup("select LocationID from Location where QBListID = :p0", qbListId);
        }

        /// <summary>
        /// A line names its U/M by name; the database keeps the unit of the item's set ("Name(Abbr)") with its
        /// conversion ratio.
        /// </summary>
        private void resolveUnit(CDataEntity line, string itemId, string unitName)
        {
            // Resolution only runs for line entities that have both a set field and a unit field,
            // and whose line names an item.
            FieldInfo set = field(line, "unitOfMeasureSet"), unit = field(line, "unitOfMeasure"), ratio = field(line, "conversionRatio");

            if (set == null || unit == null || itemId == null)
                return;
            string setId = set.GetValue(line) as string;
            // When the line carries no set, the item's set is taken from the database. This relies
            // on items having been written before the transactions that use them.
            if (String.IsNullOrEmpty(setId) || setId == "NONE")
                setId = lookup("select UnitOfMeasureSet from InventoryDetails where ListID = :p0", itemId) as string;
            // No set or no unit name leaves the unit as "NONE", which means the line's quantity is
            // in the item's base terms.
            if (String.IsNullOrEmpty(setId) || setId == "NONE" || String.IsNullOrEmpty(unitName))
            {
                unit.SetValue(line, "NONE");
                return;
            }
            set.SetValue(line, setId);
            string unitKey = lookup("select usi.UnitOfMeasure from UnitOfMeasureSetItem usi join UnitOfMeasure u on u.ListID = usi.UnitOfMeasure " +
                "where usi.UnitOfMeasureSet = :p0 and u.\"Name\" = :p1", setId, unitName) as string;
            // If the name is not found among the set's units, the plain name is kept and no ratio
            // is set.
            unit.SetValue(line, unitKey ?? unitName);
            if (unitKey != null && ratio != null)
                ratio.SetValue(line, Convert.ToDouble(lookup("select ConversionRatio from UnitOfMeasureSetItem where UnitOfMeasureSet = :p0 and UnitOfMeasure = :p1",
                    setId, unitKey), CultureInfo.InvariantCulture));
        }

        /// <summary>Prices of an item per unit of its U/M set (or one row for no set), as the lines look them up.</summary>
        private ArrayList itemPricing(CInventoryItem item, string itemId, string setListId)
        {
            ArrayList result = new ArrayList();
            // Set ids are cut to the part before the dash, matching the keys the U/M set rows are
            // stored under.
            string setId = setListId == null ? "NONE" : unitSetId(setListId);
            Dictionary<string, double> units = new Dictionary<string, double>();

            if (setId == "NONE")
            {
                // An item without a set gets one pricing row, unit "NONE" with ratio 1, so it
                // matches lines that resolveUnit left as "NONE".
                units["NONE"] = 1;
            }
            else
            {
                CDBInteraction db = CDBInteraction.getInstance();
                OdbcCommand cmd = db == null ? null : db.Command;
                // Without a database command no pricing rows are built.
                if (cmd == null)
                    return result;
                cmd.Parameters.Clear();
                cmd.CommandText = "select UnitOfMeasure, ConversionRatio from UnitOfMeasureSetItem where UnitOfMeasureSet = :p0";
                cmd.Parameters.Add(new OdbcParameter("p0", setId));
                cmd.Transaction = db.Transaction;
                using (OdbcDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        units[reader.GetString(0)] = Convert.ToDouble(reader.GetValue(1), CultureInfo.InvariantCulture);
                }
                cmd.Parameters.Clear();
            }
            // One row per unit, with prices scaled by the ratio. For example, salesPrice 10 and
            // units {Each:1, Box:12} give 10 for Each and 120 for Box. Only the ratio-1 unit is
            // marked as the base unit.
            foreach (KeyValuePair<string, double> u in units)
            {
                CInventoryItemPricing p = new CInventoryItemPricing(itemId, setId, u.Key, ENListEventOperation.leoModify);
                p.conversionRatio = u.Value;
                p.baseUnit = (u.Value == 1);
                p.salesPrice = item.salesPrice * u.Value;
                p.purchaseCost = item.purchaseCost * u.Value;
                result.Add(p);
            }
            return result;
        }

        /// <summary>
        /// The units of U/M sets: Module1's parser gives the set items; units no longer in a set are removed.
        /// </summary>
        private ArrayList unitSetItems(IMsgSetResponse response, List<XmlElement> sets, string oper)
        {
            ArrayList result = new ArrayList();
            // Module1's parser supplies the set items. A null from it still lets the removal rows
            // below be built.
            ArrayList items = Module1.InventoryUOMExtract(response);

            if (items != null)
                result.AddRange(items);
            foreach (XmlElement set in sets)
            {
                List<string> kept = new List<string>();
                foreach (XmlNode n in set.SelectNodes("BaseUnit|RelatedUnit"))
                    kept.Add(unitId(n));
                // A Delete row is added that carries the units still in the set, joined by the \a
                // character. A set listing no units gets no such row.
                if (kept.Count > 0)
                    result.Add(new CUnitOfMeasureSetItem(unitSetId(text(set, "ListID")), String.Join("\a", kept.ToArray()), "Delete"));
            }
            return result;
        }

        #endregion

        #region Loads

        private static bool populate(ArrayList entities)
        {
            // A null entity list, which means QuickBooks refused the request, counts as failure
            // without reaching the database.
            return entities != null && CDBInteraction.getInstance().populateItemsToDb(entities);
        }

        /// <summary>Reads the records of one kind modified between from and to and writes them to the database.</summary>
        private bool loadKind(Kind k, DateTime from, DateTime to)
        {
            // Queries with idsAsked false, so any error answer fails the load. Every load writes
            // as Modify with full details.
            IMsgSetResponse response = request(queryRequest(k, null, from, to, true), false);
            if (null == response)
                return false;
            return populate(entitiesFromResponse(k, response, "Modify", true));
        }

        /// <summary>
        /// Company, preferences and host: Module1's parsers give the Config and Company rows; the host gives the
        /// product, country and qbXML versions.
        /// </summary>
        public bool loadCompanyPreferencesToDB()
        {
            // Three queries go in one message set. With onError continueOnError each is answered,
            // and request fails if any answer is an error.
            IMsgSetResponse response = request("<HostQueryRq requestID=\"1\"/><CompanyQueryRq requestID=\"2\"/><PreferencesQueryRq requestID=\"3\"/>", false);
            if (null == response)
                return false;

            ArrayList entities = Module1.CompanyExtractConfig(response);
            ArrayList company = Module1.CompanyExtract(response);
            // If either Module1 parser returns null, nothing is written.
            if (entities == null || company == null)
                return false;
            entities.AddRange(company);

            List<XmlElement> host = rets(response, "HostRet");
            if (host.Count > 0)
            {
                if (text(host[0], "ProductName") != null)
                {
                    CConfig product = new CConfig("QuickBooksProductName");
                    // The value is stored both in the Config row and in the static Config setting.
                    product.value = Config.QBProductName = text(host[0], "ProductName");
                    entities.Add(product);
                }
                if (text(host[0], "Country") != null)
                {
                    CConfig country = new CConfig("QuickBooksCountry");
                    country.value = Config.QBCountry = text(host[0], "Country");
                    entities.Add(country);
                }

                // version is the highest supported version up to 12, and versionMax is the highest
                // of all. For example, "2.0", "12.0" and "13.0" give version 12 and versionMax 13.
                // Versions are parsed as doubles and truncated.
                int version = 0, versionMax = 0;
                foreach (XmlNode n in host[0].SelectNodes("SupportedQBXMLVersion"))
                {
                    int v = (int)double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    versionMax = Math.Max(versionMax, v);
                    if (v <= 12)
                        version = Math.Max(version, v);
                }
                // The version is changed only when some supported version at or below 12 was
                // found.
                if (version > 0)
                    CQBHandler.getInstance().setQBXMLVersion(version, versionMax);
            }
            return populate(entities);
        }

        public bool loadInventorySitesToDB(DateTime lastSyncTime, DateTime currentSyncTime)
        {
            return loadKind(findKind("InventorySite"), lastSyncTime, currentSyncTime);
        }

        public bool loadPriceLevelToDB(DateTime from)
        {
            // MaxValue leaves the upper bound open, so everything modified since from is read.
            return loadKind(findKind("PriceLevel"), from, DateTime.MaxValue);
        }

        public bool loadTransferToDB(DateTime from)
        {
            return loadKind(findKind("TransferInventory"), from, DateTime.MaxValue);
        }

        public bool loadUnitOfMeasureSetToDB(DateTime from)
        {
            return loadKind(findKind("UnitOfMeasureSet"), from, DateTime.MaxValue);
        }

        /// <summary>
        /// Reads every list and transaction kind modified between from and to into the database. Sites, U/M sets
        /// and price levels have their own loads; credit memos and payments are read when the settings say so;
        /// assemblies are read in full until their lines have been downloaded once.
        /// </summary>
        public bool recoverDataAndLoadToDb(DateTime from, DateTime to)
        {
            // Kinds are loaded in table order, so lists come before the transactions that refer to
            // them. The first failure returns false, and kinds already written remain in the
            // database.
            foreach (Kind k in kinds)
            {
                if (k.Name == "InventorySite" || k.Name == "UnitOfMeasureSet" || k.Name == "PriceLevel")
                    continue;
                if ((k.Name == "CreditMemo" || k.Name == "ReceivePayment") && !Config.isDownloadCreditMemoAndPaymentsWhileRecovery)
                    continue;
                if (k.Name == "TransferInventory" && !Config.isQBInventorySitesEnabled)
                    continue;
                // MinValue is not a set time, so assemblies are queried without a date filter and
                // every assembly is read with its lines.
                DateTime kindFrom = (k.Name == "ItemInventoryAssembly" && !Config.isInventoryAssemblyLinesAreDownloaded) ? DateTime.MinValue : from;
                if (!loadKind(k, kindFrom, to))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// After an upload: the items the upload touched, and with the setting for it every inventory item
        /// modified while uploading, are read back with their quantities.
        /// </summary>
        public void updateInventoryQtyforItemstoDB(DateTime from, DateTime to)
        {
            // ItemIDs is read but not cleared here. A null from getInventoryItemsQtys means a
            // refused request, and the setting below is then skipped.
            ArrayList entities = getInventoryItemsQtys(ItemIDs);
            // The items modified during the upload are added to the items touched by the upload. A
            // refused query discards everything, so no partial quantities are written.
            if (entities != null && Config.isDownloadTotalQuantityAfterTransaction)
            {
                foreach (string name in new[] { "ItemInventory", "ItemInventoryAssembly" })
                {
                    Kind k = findKind(name);
                    IMsgSetResponse response = request(queryRequest(k, null, from, to, true), false);
                    if (null == response)
                    {
                        entities = null;
                        break;
                    }
                    entities.AddRange(entitiesFromResponse(k, response, "Modify", true));
                }
            }
            if (entities == null || entities.Count == 0)
                return;

            CDBInteraction db = CDBInteraction.getInstance();
            // These entities are written in a transaction of their own: all are committed, or all
            // are rolled back when populateItemsToDb fails.
            db.beginTransaction();
            if (db.populateItemsToDb(entities))
                db.commitTransaction();
            else
                db.rollbackTransaction();
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// Name and COM class used as the callback of the data event subscription made by
        /// subscribe2.
        /// </summary>
        private const string CALLBACK_APP_NAME = "TorteNia";
        private const string CALLBACK_CLSID = "{3FB4B4BF-D3B5-4434-AC27-EE818A893A3B}";
        /// <summary>
        /// Fixed subscriber of the data events. subscribe2 compares the existing subscriptions of
        /// this id with the kinds wanted.
        /// </summary>
        private const string SUBSCRIBER_ID = "{92461C33-1208-4710-9660-D0EFE3C298ED}";

        // Menu items of the Company menu; the event handler tells them by the length of their EventTag.
        private static readonly string[] menuItems = {
            "Barcode List", "Counting Sessions", "Handheld User Manager", "Device Manager", "Settings", "Print Invoice",
            "Generate PO", "Reservation", "Mobile Locations Manager", "QOH Viewer", "Transfer Center", "Assign PO",
            "Inventory Transactions", "Mobile Inventory List", "Transfer Discrepancy", "Customize Reports",
            "Open Transactions", "Handheld Help", "Search by Item Number" };

        /// <summary>
        /// Opens only a connection, not a session, and keeps it open. The semaphore is held for the
        /// whole call, so this never interleaves with checkConnection or disconnect. Errors are
        /// logged and give null.
        /// </summary>
        private IMsgSetResponse subscriptionRequest(string requests)
        {
            IMsgSetResponse response = null;

            connectionSemaphore.WaitOne();
            try
            {
                if (!bConnected)
                {
                    sessionManager.OpenConnection2("", "TorteNia", ConnectionType);
                    bConnected = true;
                }
                response = sessionManager.DoRequestsFromXMLString(subscriptionSet(requests));
            }
            catch (Exception ex)
            {
                CQBHandler.getInstance().logException(ex);
            }
            connectionSemaphore.Release();
            return response;
        }

        private static string callbackInfo(string appName, string clsid)
        {
            return "<COMCallbackInfo>" + element("AppName", appName) + element("CLSID", clsid) + "</COMCallbackInfo>";
        }

        /// <summary>
        /// Returns the subscriptions of the given Ret type held by the subscriber. The list is
        /// empty when there are none and null when the request failed.
        /// </summary>
        private List<XmlElement> subscriptions(string subscriberID, string retName)
        {
            IMsgSetResponse response = subscriptionRequest("<SubscriptionQueryRq>" + element("SubscriberID", subscriberID) + "</SubscriptionQueryRq>");
            if (null == response)
                return null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(response.ToXMLString());
            List<XmlElement> result = new List<XmlElement>();
            foreach (XmlNode n in doc.SelectNodes("/QBXML/*/SubscriptionQueryRs/" + retName))
                result.Add((XmlElement)n);
            return result;
        }

        /// <summary>
        /// A null or empty answer counts as failure, as does any answer with a nonzero status.
        /// </summary>
        private static bool succeeded(IMsgSetResponse response)
        {
            if (null == response || response.ResponseList.Count == 0)
                return false;
            for (int i = 0; i < response.ResponseList.Count; i++)
                if (response.ResponseList.GetAt(i).StatusCode != 0)
                    return false;
            return true;
        }

        /// <summary>Whether the subscriber receives the company file events.</summary>
        public bool isSubscribed(string subscriberID)
        {
            // Only the company file event subscription is checked. Menu subscriptions are not
            // looked at.
            List<XmlElement> found = subscriptions(subscriberID, "UIEventSubscriptionRet");
            return found != null && found.Count > 0;
        }

        /// <summary>
        /// Subscribes the COM class to the company file Open/Close events and adds the menu items, replacing
        /// an earlier subscription of the subscriber.
        /// </summary>
        public bool subscribe(string appName, string subscriberID, string clsid)
        {
            StringBuilder menu = new StringBuilder();
            for (int i = 0; i < menuItems.Length; i++)
                menu.Append("<MenuItem>").Append(element("Name", menuItems[i])).Append(element("EventTag", new string('T', i + 1))).Append("</MenuItem>");

            // Both earlier subscriptions are removed first, and the result is ignored, because a
            // subscriber without them just gets an error answer. The add then cannot collide with
            // an existing subscription.
            subscriptionRequest(
                "<SubscriptionDelRq><SubscriptionType>UI</SubscriptionType>" + element("SubscriberID", subscriberID) + "</SubscriptionDelRq>" +
                "<SubscriptionDelRq><SubscriptionType>UIExtension</SubscriptionType>" + element("SubscriberID", subscriberID) + "</SubscriptionDelRq>");
            // The event subscription and the menu subscription are added in one message set.
            // Success requires both answers to have status 0.
            return succeeded(subscriptionRequest(
                "<UIEventSubscriptionAddRq><UIEventSubscriptionAdd>" + element("SubscriberID", subscriberID) + callbackInfo(appName, clsid) +
                "<DeliveryPolicy>DeliverAlways</DeliveryPolicy><CompanyFileEventSubscription>" +
                "<CompanyFileEventOperation>Open</CompanyFileEventOperation><CompanyFileEventOperation>Close</CompanyFileEventOperation>" +
                "</CompanyFileEventSubscription></UIEventSubscriptionAdd></UIEventSubscriptionAddRq>" +
                "<UIExtensionSubscriptionAddRq><UIExtensionSubscriptionAdd>" + element("SubscriberID", subscriberID) + callbackInfo(appName, clsid) +
                "<MenuExtensionSubscription><AddToMenu>Company</AddToMenu><Menu>" + element("Name", appName) + menu +
                "</Menu></MenuExtensionSubscription></UIExtensionSubscriptionAdd></UIExtensionSubscriptionAddRq>"));
        }

        /// <summary>
        /// Subscribes to the data events of the record kinds the licence covers (sales kinds unless the
        /// functionality is inventory only; sites and transfers in the multi-location version with sites on).
        /// Nothing is subscribed before the first download, nor without a licence. Returns 1 when the
        /// subscription changed, 0 when it stays as it was, -1 on a failure.
        /// </summary>
        public int subscribe2(string functionality, string version, bool isFirstDownload, bool isSitesEnabled)
        {
            // Returns before any request, so subscriptions stay as they are until after the first
            // download.
            if (isFirstDownload)
                return 0;

            List<string> listTypes = new List<string>(), txnTypes = new List<string>();
            // An empty functionality means no licence. wanted then stays empty, and any existing
            // data subscription is removed below.
            if (!String.IsNullOrEmpty(functionality))
            {
                foreach (Kind k in kinds)
                {
                    // Sales kinds are skipped for "INV". Sites and transfers are kept only for
                    // version "ML" with sites enabled.
                    if (k.IsSales && functionality == "INV")
                        continue;
                    if ((k.Name == "InventorySite" || k.Name == "TransferInventory") && !(version == "ML" && isSitesEnabled))
                        continue;
                    (k.IsTxn ? txnTypes : listTypes).Add(k.Name);
                }
            }

            List<XmlElement> current = subscriptions(SUBSCRIBER_ID, "DataEventSubscriptionRet");
            if (current == null)
                return -1;
            List<string> subscribed = new List<string>();
            foreach (XmlElement s in current)
                foreach (XmlNode n in s.SelectNodes(".//ListEventType|.//TxnEventType"))
                    subscribed.Add(n.InnerText);
            List<string> wanted = new List<string>(listTypes);
            wanted.AddRange(txnTypes);
            // If the existing event types match the wanted ones in count and membership, nothing
            // is sent. With no licence and no subscription this also gives 0.
            if (subscribed.Count == wanted.Count && wanted.TrueForAll(subscribed.Contains))
                return 0;

            StringBuilder rq = new StringBuilder();
            // The old data subscription is deleted in the same message set as the new one is
            // added, so the subscriber ends up with the wanted types only.
            if (current.Count > 0)
                rq.Append("<SubscriptionDelRq><SubscriptionType>Data</SubscriptionType>").Append(element("SubscriberID", SUBSCRIBER_ID)).Append("</SubscriptionDelRq>");
            if (wanted.Count > 0)
            {
                // TrackLostEvents asks QuickBooks to report events missed while the callback was
                // unavailable. DeliverOwnChanges false keeps this application's own changes from
                // coming back as events.
                rq.Append("<DataEventSubscriptionAddRq><DataEventSubscriptionAdd>").Append(element("SubscriberID", SUBSCRIBER_ID))
                  .Append(callbackInfo(CALLBACK_APP_NAME, CALLBACK_CLSID))
                  .Append("<DeliveryPolicy>DeliverAlways</DeliveryPolicy><TrackLostEvents>All</TrackLostEvents><DeliverOwnChanges>false</DeliverOwnChanges>");
                rq.Append("<ListEventSubscription>");
                foreach (string t in listTypes)
                    rq.Append(element("ListEventType", t));
                // List kinds subscribe to Merge as well. That is the case getEntities handles by
                // reading both records.
                foreach (string op in new[] { "Add", "Modify", "Delete", "Merge" })
                    rq.Append(element("ListEventOperation", op));
                rq.Append("</ListEventSubscription><TxnEventSubscription>");
                foreach (string t in txnTypes)
                    rq.Append(element("TxnEventType", t));
                foreach (string op in new[] { "Add", "Modify", "Delete" })
                    rq.Append(element("TxnEventOperation", op));
                rq.Append("</TxnEventSubscription></DataEventSubscriptionAdd></DataEventSubscriptionAddRq>");
            }
            // Only a message in which every request succeeded gives 1. Any failure gives -1, even
            // if the deletion went through.
            return succeeded(subscriptionRequest(rq.ToString())) ? 1 : -1;
        }

        /// <summary>Removes every subscription of the subscriber (data, company file and menu events).</summary>
        public bool unsubscribe(string subscriberID)
        {
            StringBuilder rq = new StringBuilder();
            foreach (string type in new[] { "Data", "UI", "UIExtension" })
                rq.Append("<SubscriptionDelRq>").Append(element("SubscriptionType", type)).Append(element("SubscriberID", subscriberID)).Append("</SubscriptionDelRq>");
            // All three deletions go in one message set, and each answer is checked below.
            IMsgSetResponse response = subscriptionRequest(rq.ToString());
            if (null == response)
                return false;
            // 3120: the subscriber had no subscription of that type.
            for (int i = 0; i < response.ResponseList.Count; i++)
                if (response.ResponseList.GetAt(i).StatusCode != 0 && response.ResponseList.GetAt(i).StatusCode != 3120)
                    return false;
            return true;
        }

        #endregion
    }
}
