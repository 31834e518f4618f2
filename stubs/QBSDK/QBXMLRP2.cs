// Stand-in for the accounting host's SDK request processor (QBXMLRP2 interop): qbXML in, qbXML out, answered
// from the company file by the same processor QBFC uses. A session is named by the ticket BeginSession returns.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interop.QBXMLRP2Lib;

namespace QBXMLRP2Lib
{
    public enum QBXMLRPConnectionType { unknown = 0, localQBD = 1, remoteQBD = 2, localQBDLaunchUI = 3, remoteQBOE = 4 }

    public enum QBFileMode { qbFileOpenSingleUser = 0, qbFileOpenMultiUser = 1, qbFileOpenDoNotCare = 2 }

    public class RequestProcessor2Class
    {
        private string appID, appName;
        private readonly Dictionary<string, HostConnection> sessions = new Dictionary<string, HostConnection>();

        /// <summary>
        /// Only the two names are stored and connType is ignored; the SDK's OpenConnection2
        /// connects to the host at this call, while this stub makes its connection per session in
        /// BeginSession.
        /// </summary>
        public virtual void OpenConnection2(string appID, string appName, QBXMLRPConnectionType connType)
        {
            this.appID = appID;
            this.appName = appName;
        }

        public virtual string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            if (appName == null)
                throw HostError.Make(HostError.NoConnection, "A connection has not been opened.");
            HostConnection session = new HostConnection();
            session.Open(appID, appName);
            session.BeginSession(qbFileName, reqFileMode == QBFileMode.qbFileOpenSingleUser ? CompanyOpenMode.SingleUser
                : reqFileMode == QBFileMode.qbFileOpenMultiUser ? CompanyOpenMode.MultiUser : CompanyOpenMode.DoNotCare);
            string ticket = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            sessions[ticket] = session;
            return ticket;
        }

        public virtual string ProcessRequest(string ticket, string inputRequest)
        {
            return Session(ticket).Process(inputRequest);
        }

        public virtual void EndSession(string ticket)
        {
            Session(ticket).Close();
            sessions.Remove(ticket);
        }

        public virtual void CloseConnection()
        {
            foreach (HostConnection s in sessions.Values)
                s.Close();
            sessions.Clear();
            appName = null;
        }

        private HostConnection Session(string ticket)
        {
            HostConnection s;
            if (ticket == null || !sessions.TryGetValue(ticket, out s))
                throw HostError.Make(HostError.NoSession, "The ticket parameter is invalid.");
            return s;
        }
    }
}
