// Stand-in for the accounting host program: raises one event as the host would. It builds the event XML, finds
// the subscribers recorded for it (subscriptions.xml), creates each subscriber's callback class by its CLSID or
// ProgID ([Guid]/[ProgId] of a class in the assemblies next to this program; there is no COM) and calls inform(xml).
//   QBHost open|close [companyFile]
//   QBHost list <ListEventType> <Add|Modify|Delete|Merge> <ListID> [<merged ListID>] [companyFile]
//   QBHost txn <TxnEventType> <Add|Modify|Delete> <TxnID> [companyFile]
//   QBHost menu <EventTag> [companyFile]
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Interop.QBSDKEVENTLib;
using Interop.QBXMLRP2Lib;

namespace QBHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string kind = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            int fixedArgs = kind == "open" || kind == "close" ? 1 : kind == "menu" ? 2 : kind == "txn" ? 4 : kind == "list" ? 4 : 0;
            if (fixedArgs == 0 || args.Length < fixedArgs)
            {
                Console.Error.WriteLine("usage: QBHost open|close [companyFile] | list <type> <operation> <ListID> [<merged ListID>] [companyFile]"
                    + " | txn <type> <operation> <TxnID> [companyFile] | menu <EventTag> [companyFile]");
                return 2;
            }
            bool merge = kind == "list" && args[2] == "Merge";
            int fileArg = fixedArgs + (merge ? 1 : 0);
            string company = args.Length > fileArg ? args[fileArg] : HostConfig.OpenCompanyFile() ?? "";

            XmlDocument ev = new XmlDocument();
            ev.AppendChild(ev.CreateXmlDeclaration("1.0", null, null));
            XmlElement events = (XmlElement)ev.AppendChild(ev.CreateElement("QBXML")).AppendChild(ev.CreateElement("QBXMLEvents"));
            XmlElement body = (XmlElement)events.AppendChild(ev.CreateElement(kind == "open" || kind == "close" ? "UIEvent"
                : kind == "menu" ? "UIExtensionEvent" : "DataEvent"));
            Add(body, "CompanyFilePath", company);
            body.AppendChild(HostInfo(ev, company));
            string subscription;
            Predicate<XmlElement> wants;
            if (kind == "open" || kind == "close")
            {
                string op = kind == "open" ? "Open" : "Close";
                Add((XmlElement)body.AppendChild(ev.CreateElement("CompanyFileEvent")), "CompanyFileEventOperation", op);
                subscription = "UIEventSubscriptionRet";
                wants = s => Listed(s["CompanyFileEventSubscription"], "CompanyFileEventOperation", op);
            }
            else if (kind == "menu")
            {
                string tag = args[1];
                Add(body, "EventTag", tag);
                subscription = "UIExtensionSubscriptionRet";
                wants = s => Listed(s, "EventTag", tag);
            }
            else
            {
                string prefix = kind == "list" ? "List" : "Txn";
                XmlElement change = (XmlElement)body.AppendChild(ev.CreateElement(prefix + "Event"));
                Add(change, prefix + "EventType", args[1]);
                Add(change, prefix + "EventOperation", args[2]);
                Add(change, prefix + "ID", args[3]);
                if (merge)
                    Add(change, "MergedListID", args[4]);
                subscription = "DataEventSubscriptionRet";
                wants = s => Listed(s[prefix + "EventSubscription"], prefix + "EventType", args[1])
                          && Listed(s[prefix + "EventSubscription"], prefix + "EventOperation", args[2]);
            }

            int delivered = 0;
            foreach (XmlNode n in Subscriptions.Load().DocumentElement.ChildNodes)
            {
                XmlElement s = n as XmlElement;
                if (s == null || s.Name != subscription || !wants(s))
                    continue;
                XmlElement callback = s["COMCallbackInfo"];
                string clsid = callback["CLSID"] == null ? null : callback["CLSID"].InnerText;
                string progId = callback["ProgID"] == null ? null : callback["ProgID"].InnerText;
                Type type = FindCallbackClass(clsid, progId);
                if (type == null)
                {
                    Console.Error.WriteLine("subscriber " + s["SubscriberID"].InnerText + ": no class registered as " + (clsid ?? progId));
                    continue;
                }
                QBSDKEVENTLib.IQBEventCallback target = (QBSDKEVENTLib.IQBEventCallback)Activator.CreateInstance(type);
                target.inform(ev.OuterXml);
                Console.WriteLine("delivered to " + type.FullName + " (" + s["SubscriberID"].InnerText + ")");
                delivered++;
            }
            if (delivered == 0)
                Console.Error.WriteLine("no subscriber for this event");
            return delivered > 0 ? 0 : 1;
        }

        private static void Add(XmlElement parent, string name, string value)
        {
            parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = value;
        }

        private static bool Listed(XmlElement scope, string name, string value)
        {
            if (scope == null)
                return false;
            foreach (XmlNode n in scope.GetElementsByTagName(name))
                if (n.InnerText == value)
                    return true;
            return false;
        }

        // The host's details as the company file's HostRet gives them.
        private static XmlElement HostInfo(XmlDocument ev, string company)
        {
            XmlElement info = ev.CreateElement("HostInfo");
            if (company.Length == 0 || !File.Exists(HostConfig.Resolve(company)))
                return info;
            XmlDocument file = new XmlDocument();
            file.XmlResolver = null;
            file.Load(HostConfig.Resolve(company));
            XmlElement host = file.DocumentElement["HostRet"];
            if (host != null)
                foreach (string f in new[] { "ProductName", "MajorVersion", "MinorVersion", "Country" })
                    if (host[f] != null)
                        Add(info, f, host[f].InnerText);
            return info;
        }

        private static Type FindCallbackClass(string clsid, string progId)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            List<string> files = new List<string>(Directory.GetFiles(dir, "*.dll"));
            files.AddRange(Directory.GetFiles(dir, "*.exe"));
            foreach (string file in files)
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (FileLoadException)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    if (t == null || t.IsAbstract || !typeof(QBSDKEVENTLib.IQBEventCallback).IsAssignableFrom(t))
                        continue;
                    GuidAttribute guid = (GuidAttribute)Attribute.GetCustomAttribute(t, typeof(GuidAttribute));
                    ProgIdAttribute prog = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
                    if ((clsid != null && guid != null && new Guid(clsid) == new Guid(guid.Value))
                        || (progId != null && prog != null && string.Equals(prog.Value, progId, StringComparison.OrdinalIgnoreCase)))
                        return t;
                }
            }
            return null;
        }
    }
}
