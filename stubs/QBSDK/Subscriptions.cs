// Stand-in for the accounting host's SDK event library: the callback interface subscribers implement, and the
// host's record of event subscriptions (data events, UI events, UI extension menu items) with the subscriber's
// CLSID/ProgID, kept in subscriptions.xml next to the company file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Interop.QBXMLRP2;
using Interop.QBXMLRP2Lib;

namespace QBSDKEVENTLib
{
    public interface IQBEventCallback
    {
        void inform(string eventXML);
    }
}

namespace Interop.QBSDKEVENTLib
{
    internal static class Subscriptions
    {
        private static readonly object fileGuard = new object();
        private static readonly string[] kinds = { "DataEvent", "UIEvent", "UIExtension" };

        internal static bool Handles(string request)
        {
            return request == "SubscriptionQueryRq" || request == "SubscriptionDelRq"
                || Array.Exists(kinds, k => request == k + "SubscriptionAddRq");
        }

        // SubscriptionType values name the kinds Data, UI and UIExtension.
        private static string KindOfType(string type)
        {
            return type == "Data" ? "DataEvent" : type == "UI" ? "UIEvent" : type;
        }

        internal static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string file = HostConfig.SubscriptionsFile();
            if (File.Exists(file))
                doc.Load(file);
            else
                doc.AppendChild(doc.CreateElement("Subscriptions"));
            return doc;
        }

        private static string Text(XmlElement parent, string child)
        {
            XmlElement e = parent == null ? null : parent[child];
            return e == null ? null : e.InnerText;
        }

        internal static void Process(XmlElement msgs, XmlElement outMsgs)
        {
            lock (fileGuard)
            {
                XmlDocument doc = Load();
                bool changed = false;
                foreach (XmlElement rq in RequestProcessor.Elements(msgs))
                {
                    string subscriber = Text(rq[rq.Name.Substring(0, rq.Name.Length - 2)] ?? rq, "SubscriberID");
                    List<XmlElement> mine = RequestProcessor.Elements(doc.DocumentElement).FindAll(s => Text(s, "SubscriberID") == subscriber);
                    if (rq.Name == "SubscriptionQueryRq" || rq.Name == "SubscriptionDelRq")
                    {
                        string type = Text(rq, "SubscriptionType");
                        List<XmlElement> found = RequestProcessor.Elements(doc.DocumentElement).FindAll(s =>
                            (subscriber == null || Text(s, "SubscriberID") == subscriber)
                            && (type == null || s.Name == KindOfType(type) + "SubscriptionRet"));
                        if (found.Count == 0)
                        {
                            bool query = rq.Name == "SubscriptionQueryRq";
                            RequestProcessor.Answer(outMsgs, rq, query ? 1 : 3120, query ? "Info" : "Error",
                                query ? "A query request did not find a matching object" : "Subscription for \"" + subscriber + "\" cannot be found.");
                            continue;
                        }
                        XmlElement answer = RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK");
                        foreach (XmlElement s in found)
                        {
                            if (rq.Name == "SubscriptionDelRq")
                            {
                                doc.DocumentElement.RemoveChild(s);
                                changed = true;
                            }
                            else
                                answer.AppendChild(outMsgs.OwnerDocument.ImportNode(s, true));
                        }
                        if (rq.Name == "SubscriptionDelRq")
                        {
                            answer.AppendChild(outMsgs.OwnerDocument.CreateElement("SubscriptionType")).InnerText = type ?? "";
                            answer.AppendChild(outMsgs.OwnerDocument.CreateElement("SubscriberID")).InnerText = subscriber ?? "";
                        }
                        continue;
                    }
                    string kind = rq.Name.Substring(0, rq.Name.Length - "SubscriptionAddRq".Length);
                    XmlElement add = rq[kind + "SubscriptionAdd"];
                    XmlElement callback = add == null ? null : add["COMCallbackInfo"];
                    if (subscriber == null || callback == null || (Text(callback, "CLSID") == null && Text(callback, "ProgID") == null))
                    {
                        RequestProcessor.Answer(outMsgs, rq, 3180, "Error", "There was an error when saving a " + kind + " subscription. SubscriberID and COMCallbackInfo with a CLSID or ProgID are required.");
                        continue;
                    }
                    if (mine.Exists(s => s.Name == kind + "SubscriptionRet"))
                    {
                        RequestProcessor.Answer(outMsgs, rq, 3100, "Error", "The subscriber \"" + subscriber + "\" already has a " + kind + " subscription.");
                        continue;
                    }
                    XmlElement ret = doc.CreateElement(kind + "SubscriptionRet");
                    ret.AppendChild(doc.CreateElement("SubscriberID")).InnerText = subscriber;
                    ret.AppendChild(doc.CreateElement("TimeCreated")).InnerText = RequestProcessor.Now();
                    foreach (XmlElement f in RequestProcessor.Elements(add))
                        if (f.Name != "SubscriberID")
                            ret.AppendChild(doc.ImportNode(f, true));
                    doc.DocumentElement.AppendChild(ret);
                    changed = true;
                    RequestProcessor.Answer(outMsgs, rq, 0, "Info", "Status OK").AppendChild(outMsgs.OwnerDocument.ImportNode(ret, true));
                }
                if (changed)
                    doc.Save(HostConfig.SubscriptionsFile());
            }
        }
    }
}
