// Stand-in for the accounting host's SDK: the request processor that answers a qbXML message set from the
// company file. The company file is XML: <QBCompany> holding the records as the <...Ret> elements the SDK
// returns. Requests are handled by their element names (<X>QueryRq, <X>AddRq, <X>ModRq, ListDelRq, TxnDelRq),
// not one handler per record kind.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Interop.QBSDKEVENTLib;
using Interop.QBXMLRP2Lib;

namespace Interop.QBXMLRP2
{
    internal static class RequestProcessor
    {
        private static readonly object fileGuard = new object();

        internal static string Process(HostConnection connection, string requestXml)
        {
            XmlDocument rq = new XmlDocument();
            rq.XmlResolver = null;
            try
            {
                rq.LoadXml(requestXml);
            }
            catch (XmlException e)
            {
                throw ParseError(e.Message);
            }
            XmlElement msgs = rq.DocumentElement != null && rq.DocumentElement.Name == "QBXML" ? FirstElement(rq.DocumentElement) : null;
            if (msgs == null || (msgs.Name != "QBXMLMsgsRq" && msgs.Name != "QBXMLSubscriptionMsgsRq"))
                throw ParseError("QBXML has no QBXMLMsgsRq.");
            bool subscriptions = msgs.Name == "QBXMLSubscriptionMsgsRq";
            foreach (XmlElement r in Elements(msgs))
                if (!(subscriptions ? Subscriptions.Handles(r.Name) : CompanyFile.Handles(r.Name)))
                    throw ParseError("Element <" + r.Name + "> is not a request of " + msgs.Name + ".");

            XmlDocument rs = new XmlDocument();
            rs.AppendChild(rs.CreateXmlDeclaration("1.0", null, null));
            XmlElement outMsgs = (XmlElement)rs.AppendChild(rs.CreateElement("QBXML")).AppendChild(rs.CreateElement(msgs.Name.Substring(0, msgs.Name.Length - 2) + "Rs"));
            if (subscriptions)
            {
                Subscriptions.Process(msgs, outMsgs);
                return rs.OuterXml;
            }
            if (connection.FilePath == null)
                throw HostError.Make(HostError.NoSession, "A session has not been begun.");
            bool stopOnError = msgs.GetAttribute("onError") != "continueOnError";
            lock (fileGuard)
            {
                string busy = connection.FilePath + ".busy";
                Acquire(busy);
                try
                {
                    CompanyFile company = CompanyFile.Load(connection.FilePath);
                    foreach (XmlElement r in Elements(msgs))
                    {
                        XmlElement answer = company.Execute(r, connection, outMsgs);
                        if (stopOnError && answer.GetAttribute("statusSeverity") == "Error")
                            break;
                    }
                    if (company.Changed)
                        company.Save();
                }
                finally
                {
                    File.Delete(busy);
                }
            }
            return rs.OuterXml;
        }

        // The host carries out one message set at a time, whichever process sends it; a marker left by a process
        // that ended is taken over after a while.
        private static void Acquire(string busy)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    new FileStream(busy, FileMode.CreateNew).Dispose();
                    return;
                }
                catch (IOException)
                {
                    if (i >= 200)
                    {
                        File.Delete(busy);
                        i = 0;
                    }
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        internal static System.Runtime.InteropServices.COMException ParseError(string detail)
        {
            return HostError.Make(HostError.ParseError, "The host found an error when parsing the provided XML text stream. " + detail);
        }

        internal static XmlElement FirstElement(XmlNode n)
        {
            foreach (XmlNode c in n.ChildNodes)
                if (c is XmlElement)
                    return (XmlElement)c;
            return null;
        }

        internal static List<XmlElement> Elements(XmlNode n)
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlNode c in n.ChildNodes)
                if (c is XmlElement)
                    list.Add((XmlElement)c);
            return list;
        }

        // Starts the <X>Rs answer to a request <X>Rq, with its status.
        internal static XmlElement Answer(XmlElement outMsgs, XmlElement request, int code, string severity, string message)
        {
            XmlElement a = outMsgs.OwnerDocument.CreateElement(request.Name.Substring(0, request.Name.Length - 2) + "Rs");
            if (request.HasAttribute("requestID"))
                a.SetAttribute("requestID", request.GetAttribute("requestID"));
            a.SetAttribute("statusCode", code.ToString(CultureInfo.InvariantCulture));
            a.SetAttribute("statusSeverity", severity);
            a.SetAttribute("statusMessage", message);
            outMsgs.AppendChild(a);
            return a;
        }

        internal static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        }
    }

    internal class CompanyFile
    {
        // The transaction kinds of the SDK (TxnEventType); every other record kind is a list kept by ListID.
        private static readonly HashSet<string> txnKinds = new HashSet<string>(new[] {
            "ARRefundCreditCard", "Bill", "BillPaymentCheck", "BillPaymentCreditCard", "BuildAssembly", "Charge", "Check",
            "CreditCardCharge", "CreditCardCredit", "CreditMemo", "Deposit", "Estimate", "InventoryAdjustment", "Invoice",
            "ItemReceipt", "JournalEntry", "PurchaseOrder", "ReceivePayment", "SalesOrder", "SalesReceipt", "SalesTaxPaymentCheck",
            "TimeTracking", "TransferInventory", "VehicleMileage", "VendorCredit" });
        private static readonly string[] nameListKinds = { "Customer", "Vendor", "Employee", "OtherName" };

        private readonly string path;
        private readonly XmlDocument doc = new XmlDocument();
        private XmlElement root;
        internal bool Changed;

        private CompanyFile(string file) { path = file; }

        /// <summary>
        /// Any request name ending in QueryRq, AddRq or ModRq counts as handled here, so an
        /// invented record kind is accepted and simply finds or stores records of that kind, unlike
        /// the real request processor, which checks the message set against the qbXML schema and
        /// answers a request type it does not define with a parse error.
        /// </summary>
        internal static bool Handles(string request)
        {
            return request == "ListDelRq" || request == "TxnDelRq"
                || (request.EndsWith("QueryRq") && request.Length > 7)
                || ((request.EndsWith("AddRq") || request.EndsWith("ModRq")) && request.Length > 5);
        }

        // A missing file is an empty company.
        internal static CompanyFile Load(string file)
        {
            CompanyFile c = new CompanyFile(file);
            c.doc.XmlResolver = null;
            if (File.Exists(file))
                c.doc.Load(file);
            else
                c.doc.AppendChild(c.doc.CreateElement("QBCompany"));
            c.root = c.doc.DocumentElement;
            return c;
        }

        internal void Save()
        {
            string tmp = path + ".tmp";
            doc.Save(tmp);
            if (File.Exists(path))
                File.Replace(tmp, path, null);
            else
                File.Move(tmp, path);
        }

        internal static bool IsTxn(string kind) { return txnKinds.Contains(kind); }

        internal XmlElement Execute(XmlElement rq, HostConnection connection, XmlElement outMsgs)
        {
            string name = rq.Name;
            if (name == "ListDelRq" || name == "TxnDelRq")
                return Delete(rq, outMsgs);
            if (name.EndsWith("QueryRq"))
                return Query(name.Substring(0, name.Length - 7), rq, connection, outMsgs);
            string kind = name.Substring(0, name.Length - 5);
            if (name.EndsWith("AddRq"))
                return Add(kind, rq, outMsgs);
            return Mod(kind, rq, outMsgs);
        }

        // ---- records ----

        private static string KindOf(XmlElement record) { return record.Name.Substring(0, record.Name.Length - 3); }

        private static bool IsItemKind(string kind) { return kind.StartsWith("Item") && !IsTxn(kind); }

        // Records a query or reference of this kind covers: "Item" covers every item kind, "Entity" every name list.
        private List<XmlElement> Records(string kind)
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlElement r in RequestProcessor.Elements(root))
            {
                string k = KindOf(r);
                if (k == kind || (kind == "Item" && IsItemKind(k)) || (kind == "Entity" && Array.IndexOf(nameListKinds, k) >= 0))
                    list.Add(r);
            }
            return list;
        }

        // Names are unique among the records that share a name list.
        private string NameFamily(string kind)
        {
            if (IsItemKind(kind)) return "Item";
            if (Array.IndexOf(nameListKinds, kind) >= 0) return "Entity";
            return kind;
        }

        private static string Text(XmlElement parent, string child)
        {
            XmlElement e = parent == null ? null : parent[child];
            return e == null ? null : e.InnerText;
        }

        private XmlElement FindById(string kind, string id)
        {
            string idName = IsTxn(kind) ? "TxnID" : "ListID";
            foreach (XmlElement r in Records(kind))
                if (Text(r, idName) == id)
                    return r;
            return null;
        }

        private XmlElement FindRef(string kind, XmlElement reference)
        {
            string listId = Text(reference, "ListID"), fullName = Text(reference, "FullName");
            foreach (XmlElement r in Records(kind))
                if ((listId != null && Text(r, "ListID") == listId)
                    || (listId == null && fullName != null && string.Equals(Text(r, "FullName"), fullName, StringComparison.OrdinalIgnoreCase)))
                    return r;
            return null;
        }

        private int nextNumber()
        {
            int n = root.HasAttribute("next") ? int.Parse(root.GetAttribute("next"), CultureInfo.InvariantCulture) : 1;
            root.SetAttribute("next", (n + 1).ToString(CultureInfo.InvariantCulture));
            return n;
        }

        private static long UnixNow() { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }

        private string NewListID() { return (0x80000000L + nextNumber()).ToString("X8") + "-" + UnixNow(); }

        private string NewTxnID() { return nextNumber().ToString("X") + "-" + UnixNow(); }

        // EditSequence changes with every change of the record.
        private static string NextEditSequence(string previous)
        {
            long now = UnixNow(), old;
            if (previous != null && long.TryParse(previous, out old) && old >= now)
                now = old + 1;
            return now.ToString(CultureInfo.InvariantCulture);
        }

        private XmlElement Add(XmlElement parent, string name, string value)
        {
            XmlElement e = doc.CreateElement(name);
            e.InnerText = value;
            parent.AppendChild(e);
            return e;
        }

        private static void Set(XmlElement record, string name, string value)
        {
            XmlElement e = record[name];
            if (e == null)
                e = (XmlElement)record.AppendChild(record.OwnerDocument.CreateElement(name));
            e.InnerText = value;
        }

        // Aggregates the SDK takes under their own name and returns with "Ret" appended (no TxnLineID).
        private static readonly string[] retNamed = { "PriceLevelPerItem" };

        // Copies a request field into the record: <...LineAdd>/<...LineMod> become <...LineRet> with a TxnLineID,
        // and references (<...Ref>) to records of the file get both their ListID and FullName.
        private XmlElement CopyField(XmlElement field, string ownKind)
        {
            XmlElement copy;
            string n = field.Name;
            bool line = RequestProcessor.FirstElement(field) != null && (n.EndsWith("Add") || n.EndsWith("Mod")) && n.Length > 3;
            bool named = RequestProcessor.FirstElement(field) != null && Array.IndexOf(retNamed, n) >= 0;
            if (line || named)
            {
                copy = doc.CreateElement((named ? n : n.Substring(0, n.Length - 3)) + "Ret");
                string lineId = Text(field, "TxnLineID");
                if (line)
                    Add(copy, "TxnLineID", lineId == null || lineId == "-1" ? NewTxnID() : lineId);
                foreach (XmlElement c in RequestProcessor.Elements(field))
                    if (c.Name != "TxnLineID")
                        copy.AppendChild(CopyField(c, ownKind));
                return copy;
            }
            copy = (XmlElement)doc.ImportNode(field, true);
            if (n.EndsWith("Ref") && n.Length > 3)
                ResolveRef(copy, n == "ParentRef" ? ownKind : n.Substring(0, n.Length - 3));
            else
                foreach (XmlElement c in RequestProcessor.Elements(copy))
                    if (c.Name.EndsWith("Ref"))
                        copy.ReplaceChild(CopyField(c, ownKind), c);
            return copy;
        }

        // The referenced kind is the longest ending of the reference name that names records (ShipToEntityRef -> Entity).
        private void ResolveRef(XmlElement reference, string refName)
        {
            for (int i = 0; i < refName.Length; i++)
            {
                if (i > 0 && !char.IsUpper(refName[i]))
                    continue;
                XmlElement target = FindRef(refName.Substring(i), reference);
                if (target == null)
                    continue;
                reference.RemoveAll();
                if (Text(target, "ListID") != null) Add(reference, "ListID", Text(target, "ListID"));
                if (Text(target, "FullName") != null) Add(reference, "FullName", Text(target, "FullName"));
                return;
            }
        }

        private void SetNames(XmlElement record, string kind)
        {
            XmlElement parent = record["ParentRef"] == null ? null : FindRef(kind, record["ParentRef"]);
            string name = Text(record, "Name");
            Set(record, "FullName", parent == null ? name : Text(parent, "FullName") + ":" + name);
            int level = parent == null || Text(parent, "Sublevel") == null ? 0 : int.Parse(Text(parent, "Sublevel"), CultureInfo.InvariantCulture) + 1;
            Set(record, "Sublevel", level.ToString(CultureInfo.InvariantCulture));
        }

        private XmlElement NameInUse(string kind, XmlElement record)
        {
            foreach (XmlElement r in Records(NameFamily(kind)))
                if (r != record && string.Equals(Text(r, "FullName"), Text(record, "FullName"), StringComparison.OrdinalIgnoreCase))
                    return r;
            return null;
        }

        // The answer carries a copy of the record, cut to the IncludeRetElement names when the request lists some.
        private void Return(XmlElement answer, XmlElement record, XmlElement rq, bool withLines)
        {
            XmlElement copy = (XmlElement)answer.OwnerDocument.ImportNode(record, true);
            List<string> include = new List<string>();
            foreach (XmlElement e in RequestProcessor.Elements(rq))
                if (e.Name == "IncludeRetElement")
                    include.Add(e.InnerText);
            foreach (XmlElement c in RequestProcessor.Elements(copy))
                if ((include.Count > 0 && !include.Contains(c.Name)) || (!withLines && c.Name.EndsWith("Ret")))
                    copy.RemoveChild(c);
            answer.AppendChild(copy);
        }

        // ---- Add ----

        private XmlElement Add(string kind, XmlElement rq, XmlElement outMsgs)
        {
            XmlElement add = rq[kind + "Add"];
            bool txn = IsTxn(kind);
            if (add == null || (!txn && string.IsNullOrEmpty(Text(add, "Name"))))
                return RequestProcessor.Answer(outMsgs, rq, 3180, "Error", "There was an error when saving a " + kind + ". A required element (" + (add == null ? kind + "Add" : "Name") + ") is missing.");
            string now = RequestProcessor.Now();
            XmlElement record = doc.CreateElement(kind + "Ret");
            Add(record, txn ? "TxnID" : "ListID", txn ? NewTxnID() : NewListID());
            Add(record, "TimeCreated", now);
            Add(record, "TimeModified", now);
            Add(record, "EditSequence", NextEditSequence(null));
            if (!txn)
            {
                Add(record, "Name", Text(add, "Name"));
                Add(record, "FullName", "");
                Add(record, "IsActive", Text(add, "IsActive") ?? "true");
                if (add["ParentRef"] != null)
                    record.AppendChild(CopyField(add["ParentRef"], kind));
                Add(record, "Sublevel", "0");
                SetNames(record, kind);
                if (NameInUse(kind, record) != null)
                    return RequestProcessor.Answer(outMsgs, rq, 3100, "Error", "The name \"" + Text(record, "FullName") + "\" of the list element is already in use.");
            }
            // Request fields are copied into the record as sent. Nothing is totalled, and a
            // reference that names no record of the file is kept unchanged. The real host instead
            // works out amounts and balances of transactions and rejects a reference to a record
            // it does not have.
            foreach (XmlElement f in RequestProcessor.Elements(add))
                if (txn || (f.Name != "Name" && f.Name != "IsActive" && f.Name != "ParentRef"))
                    record.AppendChild(CopyField(f, kind));
            // Only the ComponentItemLineRet lines are worked out here; no QuantityOnHand of a
            // component or of the assembly is changed, whereas the real host takes the components
            // off inventory and adds the built quantity.
            if (kind == "BuildAssembly")
                ComponentLines(record);
            root.AppendChild(record);
            Changed = true;
            XmlElement answer = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
            Return(answer, record, rq, true);
            return answer;
        }

        // A build lists the components of its assembly: each assembly line's quantity times the quantity built, at
        // the build's site and bin, with what is on hand of the component.
        private void ComponentLines(XmlElement build)
        {
            foreach (XmlElement old in RequestProcessor.Elements(build))
                if (old.Name == "ComponentItemLineRet")
                    build.RemoveChild(old);
            XmlElement assembly = build["ItemInventoryAssemblyRef"] == null ? null : FindRef("ItemInventoryAssembly", build["ItemInventoryAssemblyRef"]);
            if (assembly == null)
                return;
            double built = double.Parse(Text(build, "QuantityToBuild") ?? "0", CultureInfo.InvariantCulture);
            foreach (XmlElement part in RequestProcessor.Elements(assembly))
            {
                if (part.Name != "ItemInventoryAssemblyLine" || part["ItemInventoryRef"] == null)
                    continue;
                XmlElement line = (XmlElement)build.AppendChild(doc.CreateElement("ComponentItemLineRet"));
                XmlElement itemRef = (XmlElement)line.AppendChild(doc.CreateElement("ItemRef"));
                foreach (XmlElement c in RequestProcessor.Elements(part["ItemInventoryRef"]))
                    itemRef.AppendChild(c.CloneNode(true));
                foreach (string site in new[] { "InventorySiteRef", "InventorySiteLocationRef" })
                    if (build[site] != null)
                        line.AppendChild(build[site].CloneNode(true));
                XmlElement component = FindRef("Item", itemRef);
                if (Text(component, "QuantityOnHand") != null)
                    Add(line, "QuantityOnHand", Text(component, "QuantityOnHand"));
                double each = double.Parse(Text(part, "Quantity") ?? "0", CultureInfo.InvariantCulture);
                Add(line, "QuantityNeeded", (each * built).ToString(CultureInfo.InvariantCulture));
            }
        }

        // ---- Mod ----

        private XmlElement Mod(string kind, XmlElement rq, XmlElement outMsgs)
        {
            XmlElement mod = rq[kind + "Mod"];
            bool txn = IsTxn(kind);
            string id = Text(mod, txn ? "TxnID" : "ListID");
            if (mod == null || id == null || Text(mod, "EditSequence") == null)
                return RequestProcessor.Answer(outMsgs, rq, 3180, "Error", "There was an error when saving a " + kind + ". A required element (" + (mod == null ? kind + "Mod" : id == null ? (txn ? "TxnID" : "ListID") : "EditSequence") + ") is missing.");
            XmlElement record = FindById(kind, id);
            if (record == null)
                return RequestProcessor.Answer(outMsgs, rq, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
            XmlElement answer;
            if (Text(mod, "EditSequence") != Text(record, "EditSequence"))
            {
                // The answer carries the record as the host has it, so the caller can take that version.
                answer = RequestProcessor.Answer(outMsgs, rq, 3200, "Error", "The provided edit sequence \"" + Text(mod, "EditSequence") + "\" is out-of-date.");
                Return(answer, record, rq, true);
                return answer;
            }
            XmlElement before = (XmlElement)record.CloneNode(true);
            // Lines named in the request replace the lines of the record; a line with TxnLineID -1 is new.
            Dictionary<string, bool> replacedLines = new Dictionary<string, bool>();
            foreach (XmlElement f in RequestProcessor.Elements(mod))
            {
                if (f.Name == "ListID" || f.Name == "TxnID" || f.Name == "EditSequence")
                    continue;
                XmlElement value = CopyField(f, kind);
                if (value.Name.EndsWith("LineRet") || value.Name.EndsWith("LineGroupRet") || value.Name == f.Name + "Ret")
                {
                    if (!replacedLines.ContainsKey(value.Name))
                    {
                        foreach (XmlElement old in RequestProcessor.Elements(record))
                            if (old.Name == value.Name)
                                record.RemoveChild(old);
                        replacedLines[value.Name] = true;
                    }
                    XmlElement oldLine = null;
                    foreach (XmlElement l in RequestProcessor.Elements(before))
                        if (l.Name == value.Name && Text(value, "TxnLineID") != null && Text(l, "TxnLineID") == Text(value, "TxnLineID"))
                            oldLine = l;
                    if (oldLine != null)
                        foreach (XmlElement c in RequestProcessor.Elements(oldLine))
                            if (value[c.Name] == null)
                                value.AppendChild(doc.ImportNode(c, true));
                    record.AppendChild(value);
                }
                else if (record[f.Name] != null)
                    record.ReplaceChild(value, record[f.Name]);
                else
                    record.AppendChild(value);
            }
            if (!txn)
            {
                SetNames(record, kind);
                if (NameInUse(kind, record) != null)
                {
                    root.ReplaceChild(before, record);
                    return RequestProcessor.Answer(outMsgs, rq, 3100, "Error", "The name \"" + Text(record, "FullName") + "\" of the list element is already in use.");
                }
            }
            if (kind == "BuildAssembly")
                ComponentLines(record);
            Set(record, "TimeModified", RequestProcessor.Now());
            Set(record, "EditSequence", NextEditSequence(Text(record, "EditSequence")));
            Changed = true;
            answer = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
            Return(answer, record, rq, true);
            return answer;
        }

        // ---- Delete ----

        private XmlElement Delete(XmlElement rq, XmlElement outMsgs)
        {
            bool txn = rq.Name == "TxnDelRq";
            string kind = Text(rq, txn ? "TxnDelType" : "ListDelType");
            string id = Text(rq, txn ? "TxnID" : "ListID");
            XmlElement record = kind == null || id == null ? null : FindById(kind, id);
            if (record == null)
                return RequestProcessor.Answer(outMsgs, rq, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
            // The record is removed without looking for other records that refer to it. The real
            // host refuses to delete a list element that is still in use, such as a customer with
            // transactions.
            root.RemoveChild(record);
            Changed = true;
            XmlElement answer = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
            XmlDocument rs = outMsgs.OwnerDocument;
            foreach (string[] f in new[] { new[] { txn ? "TxnDelType" : "ListDelType", kind }, new[] { txn ? "TxnID" : "ListID", id },
                                           new[] { "TimeDeleted", RequestProcessor.Now() }, new[] { "FullName", Text(record, "FullName") } })
                if (f[1] != null)
                    answer.AppendChild(rs.CreateElement(f[0])).InnerText = f[1];
            return answer;
        }

        // ---- Query ----

        private static DateTime ParseDate(string text, bool upperBound)
        {
            DateTime d = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
            // A date without a time covers the whole day.
            return upperBound && !text.Contains("T") ? d.AddDays(1).AddTicks(-1) : d;
        }

        private static bool InRange(string value, string from, string to)
        {
            if (from == null && to == null)
                return true;
            if (value == null)
                return false;
            DateTime v = ParseDate(value, false);
            return (from == null || v >= ParseDate(from, false)) && (to == null || v <= ParseDate(to, true));
        }

        // A filter such as EntityFilter, AccountFilter or ItemSiteFilter/ItemFilter names records by the ListID or
        // FullName of a reference; the filter's name says which references (EntityFilter: any).
        private static void RefFilters(XmlElement filter, List<KeyValuePair<string, XmlElement>> found)
        {
            if (filter["ListID"] != null || filter["FullName"] != null)
                found.Add(new KeyValuePair<string, XmlElement>(filter.Name.Substring(0, filter.Name.Length - 6), filter));
            foreach (XmlElement inner in RequestProcessor.Elements(filter))
                if (inner.Name.EndsWith("Filter"))
                    RefFilters(inner, found);
        }

        private static bool RefMatches(XmlElement reference, XmlElement filter)
        {
            foreach (XmlElement e in RequestProcessor.Elements(filter))
                if ((e.Name == "ListID" && e.InnerText == Text(reference, "ListID"))
                    || (e.Name == "FullName" && string.Equals(e.InnerText, Text(reference, "FullName"), StringComparison.OrdinalIgnoreCase)))
                    return true;
            return false;
        }

        private XmlElement Query(string kind, XmlElement rq, HostConnection connection, XmlElement outMsgs)
        {
            // The host record is the company's own, with the mode the file is open in.
            if (kind == "Host")
            {
                XmlElement answerHost = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
                XmlElement host = Records("Host").Count > 0 ? (XmlElement)Records("Host")[0].CloneNode(true) : doc.CreateElement("HostRet");
                Set(host, "QBFileMode", connection.Mode == CompanyOpenMode.MultiUser ? "MultiUser" : "SingleUser");
                Return(answerHost, host, rq, true);
                return answerHost;
            }
            List<string> ids = new List<string>(), names = new List<string>(), refNumbers = new List<string>();
            List<KeyValuePair<string, XmlElement>> refFilters = new List<KeyValuePair<string, XmlElement>>();
            string from = null, to = null, txnFrom = null, txnTo = null, active = "ActiveOnly", match = null, matchName = null;
            string rangeFrom = null, rangeTo = null;
            int max = int.MaxValue;
            bool lines = false;
            foreach (XmlElement f in RequestProcessor.Elements(rq))
            {
                switch (f.Name)
                {
                    case "ListID": case "TxnID": ids.Add(f.InnerText); break;
                    case "FullName": names.Add(f.InnerText); break;
                    case "RefNumber": case "RefNumberCaseSensitive": refNumbers.Add(f.InnerText); break;
                    case "MaxReturned": max = int.Parse(f.InnerText, CultureInfo.InvariantCulture); break;
                    case "ActiveStatus": active = f.InnerText; break;
                    case "FromModifiedDate": from = f.InnerText; break;
                    case "ToModifiedDate": to = f.InnerText; break;
                    case "ModifiedDateRangeFilter": from = Text(f, "FromModifiedDate"); to = Text(f, "ToModifiedDate"); break;
                    case "TxnDateRangeFilter": txnFrom = Text(f, "FromTxnDate"); txnTo = Text(f, "ToTxnDate"); break;
                    case "NameFilter": match = Text(f, "MatchCriterion"); matchName = Text(f, "Name"); break;
                    case "NameRangeFilter": rangeFrom = Text(f, "FromName"); rangeTo = Text(f, "ToName"); break;
                    case "IncludeLineItems": lines = XmlConvert.ToBoolean(f.InnerText); break;
                    default:
                        if (f.Name.EndsWith("Filter"))
                            RefFilters(f, refFilters);
                        break;
                }
            }
            bool txn = IsTxn(kind);
            // Records asked for by ID or name are returned whatever their active status.
            if (ids.Count > 0 || names.Count > 0)
                active = "All";
            List<XmlElement> found = new List<XmlElement>();
            foreach (XmlElement r in Records(kind))
            {
                string fullName = Text(r, "FullName");
                if (ids.Count > 0 && !ids.Contains(Text(r, txn ? "TxnID" : "ListID"))) continue;
                if (names.Count > 0 && !names.Exists(n => string.Equals(n, fullName, StringComparison.OrdinalIgnoreCase))) continue;
                if (refNumbers.Count > 0 && !refNumbers.Contains(Text(r, "RefNumber"))) continue;
                if (!txn && active != "All" && (Text(r, "IsActive") != "false") != (active == "ActiveOnly")) continue;
                if (!InRange(Text(r, "TimeModified"), from, to)) continue;
                if (!InRange(Text(r, "TxnDate"), txnFrom, txnTo)) continue;
                if (!refFilters.TrueForAll(rf => RequestProcessor.Elements(r).Exists(c => c.Name.EndsWith("Ref") && c.Name != "ParentRef"
                    && (rf.Key == "Entity" || c.Name.Contains(rf.Key)) && RefMatches(c, rf.Value)))) continue;
                if (match != null && !NameMatches(Text(r, "Name") ?? fullName, match, matchName)) continue;
                if (rangeFrom != null && string.Compare(fullName, rangeFrom, StringComparison.OrdinalIgnoreCase) < 0) continue;
                if (rangeTo != null && string.Compare(fullName, rangeTo, StringComparison.OrdinalIgnoreCase) > 0) continue;
                found.Add(r);
                if (found.Count >= max) break;
            }
            if (found.Count == 0)
                return RequestProcessor.Answer(outMsgs, rq, 1, "Info", "A query request did not find a matching object");
            XmlElement answer = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
            foreach (XmlElement r in found)
                Return(answer, r, rq, !txn || lines);
            return answer;
        }

        private static bool NameMatches(string name, string criterion, string value)
        {
            if (name == null || value == null) return false;
            name = name.ToLowerInvariant();
            value = value.ToLowerInvariant();
            switch (criterion)
            {
                case "StartsWith": return name.StartsWith(value);
                case "EndsWith": return name.EndsWith(value);
                default: return name.Contains(value);
            }
        }
    }
}
