// Stand-in for the accounting host's SDK (QBFC12 interop): the objects behind IMsgSetResponse, read from the
// response message set that the request processor built for the requests it carried out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Interop.QBFC12;

namespace QBFC12Lib
{
    internal class MsgSetResponse : IMsgSetResponse
    {
        private readonly string xml;
        private readonly ResponseList list = new ResponseList();

        internal MsgSetResponse(string responseXml)
        {
            xml = responseXml;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(responseXml);
            XmlNode msgs = doc.SelectSingleNode("/QBXML/*");
            if (msgs != null)
                foreach (XmlNode rs in msgs.ChildNodes)
                    if (rs is XmlElement)
                        list.Items.Add(new Response((XmlElement)rs));
        }

        public IResponseList ResponseList { get { return list; } }

        public string ToXMLString() { return xml; }
    }

    internal class ResponseList : IResponseList
    {
        internal readonly List<IResponse> Items = new List<IResponse>();

        public int Count { get { return Items.Count; } }

        public IResponse GetAt(int index) { return Items[index]; }
    }

    internal class Response : IResponse
    {
        private readonly XmlElement rs;
        private readonly IQBBase detail;

        internal Response(XmlElement rsElement)
        {
            rs = rsElement;
            List<XmlElement> rets = new List<XmlElement>();
            foreach (XmlNode n in rs.ChildNodes)
                if (n is XmlElement && n.Name.EndsWith("Ret"))
                    rets.Add((XmlElement)n);
            // A query answers with a list of records; add and mod answer with the one record.
            if (rs.Name.EndsWith("QueryRs"))
                detail = rets.Count == 0 ? null : new RetList(rets);
            else if (rets.Count > 0)
                detail = Ret.Create(rets[0]);
        }

        public IQBBase Detail { get { return detail; } }

        public int StatusCode { get { return int.Parse(rs.GetAttribute("statusCode"), CultureInfo.InvariantCulture); } }

        public string StatusMessage { get { return rs.GetAttribute("statusMessage"); } }

        public string StatusSeverity { get { return rs.GetAttribute("statusSeverity"); } }
    }

    internal class RetList : IQBBase
    {
        internal readonly List<IQBBase> Items = new List<IQBBase>();

        internal RetList(List<XmlElement> rets)
        {
            foreach (XmlElement e in rets)
                Items.Add(Ret.Create(e));
        }
    }

    // A record of the response; the typed interfaces read its child elements by name, absent ones as null.
    internal class Ret : IQBBase, IQBBaseRef
    {
        protected readonly XmlElement element;

        internal Ret(XmlElement e) { element = e; }

        internal static IQBBase Create(XmlElement e)
        {
            switch (e.Name)
            {
                case "AccountRet": return new AccountRet(e);
                case "ItemInventoryRet": return new ItemInventoryRet(e);
                case "ItemInventoryAssemblyRet": return new ItemInventoryAssemblyRet(e);
                case "ItemServiceRet": return new ItemServiceRet(e);
                case "ItemOtherChargeRet": return new ItemOtherChargeRet(e);
                case "CustomerRet": return new CustomerRet(e);
                // Any other record element becomes a plain Ret here, which implements none of the
                // typed record interfaces, unlike QBFC, where each record type has its own
                // interface (an invoice comes back as IInvoiceRet, for instance).
                default: return new Ret(e);
            }
        }

        protected Value Field(string name)
        {
            XmlElement child = element[name];
            return child == null ? null : new Value(child);
        }

        public IQBIDType ListID { get { return Field("ListID"); } }
        public IQBStringType EditSequence { get { return Field("EditSequence"); } }
        public IQBDateTimeType TimeCreated { get { return Field("TimeCreated"); } }
        public IQBDateTimeType TimeModified { get { return Field("TimeModified"); } }
        public IQBStringType Name { get { return Field("Name"); } }
        public IQBStringType FullName { get { return Field("FullName"); } }
        public IQBBoolType IsActive { get { return Field("IsActive"); } }
        public IQBBaseRef ParentRef { get { XmlElement r = element["ParentRef"]; return r == null ? null : new Ret(r); } }
        public IQBENAccountTypeType AccountType { get { return Field("AccountType"); } }
        public IQBStringType AccountNumber { get { return Field("AccountNumber"); } }
        public IQBStringType BankNumber { get { return Field("BankNumber"); } }
        public IQBStringType Desc { get { return Field("Desc"); } }
        public IQBAmountType Balance { get { return Field("Balance"); } }
        public IQBAmountType TotalBalance { get { return Field("TotalBalance"); } }
    }

    internal class CustomerRet : Ret, ICustomerRet { internal CustomerRet(XmlElement e) : base(e) { } }
    internal class AccountRet : Ret, IAccountRet { internal AccountRet(XmlElement e) : base(e) { } }
    internal class ItemInventoryRet : Ret, IItemInventoryRet { internal ItemInventoryRet(XmlElement e) : base(e) { } }
    internal class ItemInventoryAssemblyRet : Ret, IItemInventoryAssemblyRet { internal ItemInventoryAssemblyRet(XmlElement e) : base(e) { } }
    internal class ItemServiceRet : Ret, IItemServiceRet { internal ItemServiceRet(XmlElement e) : base(e) { } }
    internal class ItemOtherChargeRet : Ret, IItemOtherChargeRet { internal ItemOtherChargeRet(XmlElement e) : base(e) { } }

    internal class Value : IQBIDType, IQBStringType, IQBBoolType, IQBAmountType, IQBDateTimeType, IQBENAccountTypeType
    {
        private readonly string text;

        internal Value(XmlElement e) { text = e.InnerText; }

        string IQBIDType.GetValue() { return text; }
        string IQBStringType.GetValue() { return text; }
        bool IQBBoolType.GetValue() { return XmlConvert.ToBoolean(text); }
        double IQBAmountType.GetValue() { return double.Parse(text, CultureInfo.InvariantCulture); }
        DateTime IQBDateTimeType.GetValue() { return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal); }
        string IQBENAccountTypeType.GetAsString() { return text; }
    }
}
