// Stand-in for the accounting host's SDK (QBFC12 interop): the request objects IMDesktop builds through OLE
// (CreateMsgSetRequest, AppendInventoryAdjustmentAddRq and the fields it sets). Each object is a qbXML element;
// ToXMLString writes them under the element names of their properties.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Interop.QBFC12
{
    /// <summary>
    /// Only SetValue is declared on these value interfaces, while the SDK's QBFC value interfaces
    /// also offer members such as GetValue and IsSet, so code calling those does not build against
    /// this stub.
    /// </summary>
    public interface IQBDateType { void SetValue(DateTime val); }
    public interface IQBQuanType { void SetValue(double val); }
    public interface IBSTRList { void Add(string val); }

    public interface IMsgSetRequest
    {
        IInventoryAdjustmentAdd AppendInventoryAdjustmentAddRq();
        string ToXMLString();
    }

    public interface IInventoryAdjustmentAdd
    {
        IQBBaseRef AccountRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBBaseRef InventorySiteRef { get; }
        IQBStringType Memo { get; }
        IBSTRList IncludeRetElementList { get; }
        IInventoryAdjustmentLineAddList InventoryAdjustmentLineAddList { get; }
    }

    public interface IInventoryAdjustmentLineAddList { IInventoryAdjustmentLineAdd Append(); }

    public interface IInventoryAdjustmentLineAdd
    {
        IQBBaseRef ItemRef { get; }
        IORTypeAdjustment ORTypeAdjustment { get; }
    }

    public interface IORTypeAdjustment { IQuantityAdjustment QuantityAdjustment { get; } }

    public interface IQuantityAdjustment
    {
        IORQuantityAdjustment ORQuantityAdjustment { get; }
        IQBBaseRef InventorySiteLocationRef { get; }
    }

    public interface IORQuantityAdjustment
    {
        IQBQuanType NewQuantity { get; }
        IQBQuanType QuantityDifference { get; }
    }

    public partial class QBSessionManagerClass
    {
        /// <summary>
        /// Country is ignored here and only the qbXML version is kept, whereas the SDK's
        /// CreateMsgSetRequest uses the country code to choose which edition's qbXML the request
        /// set follows.
        /// </summary>
        public virtual IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion)
        {
            return new QBFC12Lib.MsgSetRequest(qbXMLMajorVersion, qbXMLMinorVersion);
        }

        public virtual IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            return DoRequestsFromXMLString(request.ToXMLString());
        }
    }

}

namespace QBFC12Lib
{
    using Interop.QBFC12;

    // An element of a request: its children in the order they were first set. A child without a name
    // (an OR choice) writes its own children in its place.
    internal class RequestElement
    {
        private readonly List<KeyValuePair<string, object>> children = new List<KeyValuePair<string, object>>();

        protected T Child<T>(string name) where T : new()
        {
            foreach (KeyValuePair<string, object> c in children)
                if (c.Key == name)
                    return (T)c.Value;
            T created = new T();
            children.Add(new KeyValuePair<string, object>(name, created));
            return created;
        }

        protected T Append<T>(string name) where T : new()
        {
            T created = new T();
            children.Add(new KeyValuePair<string, object>(name, created));
            return created;
        }

        internal void Write(XmlElement into, Predicate<string> take)
        {
            foreach (KeyValuePair<string, object> c in children)
            {
                if (!take(c.Key))
                    continue;
                if (c.Value is RequestValue)
                {
                    if (((RequestValue)c.Value).Text != null)
                        into.AppendChild(into.OwnerDocument.CreateElement(c.Key)).InnerText = ((RequestValue)c.Value).Text;
                }
                else if (c.Value is StringList)
                    foreach (string s in ((StringList)c.Value).Items)
                        into.AppendChild(into.OwnerDocument.CreateElement(c.Key)).InnerText = s;
                else if (c.Value is RequestElement)
                    ((RequestElement)c.Value).Write(c.Key == "" ? into : (XmlElement)into.AppendChild(into.OwnerDocument.CreateElement(c.Key)), n => true);
            }
        }
    }

    internal class RequestValue : IQBIDType, IQBStringType, IQBDateType, IQBQuanType
    {
        internal string Text;

        public void SetValue(string val) { Text = val; }
        public void SetValue(DateTime val) { Text = val.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        public void SetValue(double val) { Text = val.ToString(CultureInfo.InvariantCulture); }
        public string GetValue() { return Text; }
    }

    internal class StringList : IBSTRList
    {
        internal readonly List<string> Items = new List<string>();

        public void Add(string val) { Items.Add(val); }
    }

    internal class RequestRef : RequestElement, IQBBaseRef
    {
        public IQBIDType ListID { get { return Child<RequestValue>("ListID"); } }
    }

    internal class MsgSetRequest : RequestElement, IMsgSetRequest
    {
        private readonly short major, minor;

        internal MsgSetRequest(short major, short minor)
        {
            this.major = major;
            this.minor = minor;
        }

        public IInventoryAdjustmentAdd AppendInventoryAdjustmentAddRq() { return Append<InventoryAdjustmentAdd>("InventoryAdjustmentAddRq"); }

        // Each <X>Rq holds the <X> element; IncludeRetElement belongs to the request itself.
        public string ToXMLString()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + major + "." + minor + "\""));
            XmlElement msgs = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML")).AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            msgs.SetAttribute("onError", "stopOnError");
            Write(msgs, n => true);
            foreach (XmlElement rq in msgs.ChildNodes)
            {
                XmlElement body = doc.CreateElement(rq.Name.Substring(0, rq.Name.Length - 2));
                foreach (XmlElement f in new List<XmlNode>(Nodes(rq)).ConvertAll(n => (XmlElement)n))
                    if (f.Name != "IncludeRetElement")
                        body.AppendChild(f);
                rq.InsertBefore(body, rq.FirstChild);
            }
            return doc.OuterXml;
        }

        private static IEnumerable<XmlNode> Nodes(XmlNode n)
        {
            foreach (XmlNode c in n.ChildNodes)
                yield return c;
        }
    }

    internal class InventoryAdjustmentAdd : RequestElement, IInventoryAdjustmentAdd
    {
        public IQBBaseRef AccountRef { get { return Child<RequestRef>("AccountRef"); } }
        public IQBDateType TxnDate { get { return Child<RequestValue>("TxnDate"); } }
        public IQBStringType RefNumber { get { return Child<RequestValue>("RefNumber"); } }
        public IQBBaseRef InventorySiteRef { get { return Child<RequestRef>("InventorySiteRef"); } }
        public IQBStringType Memo { get { return Child<RequestValue>("Memo"); } }
        public IBSTRList IncludeRetElementList { get { return Child<StringList>("IncludeRetElement"); } }
        public IInventoryAdjustmentLineAddList InventoryAdjustmentLineAddList { get { return Child<InventoryAdjustmentLineAddList>(""); } }
    }

    internal class InventoryAdjustmentLineAddList : RequestElement, IInventoryAdjustmentLineAddList
    {
        public IInventoryAdjustmentLineAdd Append() { return Append<InventoryAdjustmentLineAdd>("InventoryAdjustmentLineAdd"); }
    }

    internal class InventoryAdjustmentLineAdd : RequestElement, IInventoryAdjustmentLineAdd
    {
        public IQBBaseRef ItemRef { get { return Child<RequestRef>("ItemRef"); } }
        public IORTypeAdjustment ORTypeAdjustment { get { return Child<ORTypeAdjustment>(""); } }
    }

    internal class ORTypeAdjustment : RequestElement, IORTypeAdjustment
    {
        public IQuantityAdjustment QuantityAdjustment { get { return Child<QuantityAdjustment>("QuantityAdjustment"); } }
    }

    internal class QuantityAdjustment : RequestElement, IQuantityAdjustment
    {
        public IORQuantityAdjustment ORQuantityAdjustment { get { return Child<ORQuantityAdjustment>(""); } }
        public IQBBaseRef InventorySiteLocationRef { get { return Child<RequestRef>("InventorySiteLocationRef"); } }
    }

    internal class ORQuantityAdjustment : RequestElement, IORQuantityAdjustment
    {
        public IQBQuanType NewQuantity { get { return Child<RequestValue>("NewQuantity"); } }
        public IQBQuanType QuantityDifference { get { return Child<RequestValue>("QuantityDifference"); } }
    }
}
