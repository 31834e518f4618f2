// Stand-in for the accounting host's SDK (QBFC12 interop): the session manager, the response objects and the
// enums its callers name. Requests are answered from the company file (see CompanyFile.cs); there is no COM.
using System;
using System.Runtime.InteropServices;
using Interop.QBXMLRP2;
using Interop.QBXMLRP2Lib;

namespace Interop.QBFC12
{
    public enum ENConnectionType { ctUnknown = 0, ctLocalQBD = 1, ctRemoteQBD = 2, ctLocalQBDLaunchUI = 3, ctRemoteQBOE = 4 }

    public enum ENOpenMode { omSingleUser = 0, omMultiUser = 1, omDontCare = 2 }

    // Operations named by ListEventOperation / TxnEventOperation in data events.
    public enum ENListEventOperation { leoAdd = 0, leoModify = 1, leoDelete = 2, leoMerge = 3 }

    public enum ENTxnEventOperation { teoAdd = 0, teoModify = 1, teoDelete = 2 }

    public interface QBSessionManager
    {
        void OpenConnection2(string appID, string appName, ENConnectionType connType);
        void BeginSession(string qbFile, ENOpenMode openMode);
        void EndSession();
        void CloseConnection();
        IMsgSetResponse DoRequestsFromXMLString(string qbXMLRequest);
        string GetCurrentCompanyFileName();
    }

    [ComVisible(true), ProgId("QBFC12.QBSessionManager")]
    public partial class QBSessionManagerClass : QBSessionManager
    {
        private readonly HostConnection connection = new HostConnection();

        /// <summary>
        /// connType is ignored here and appID is passed on but unused. Every connection reaches the
        /// same file-based host, whereas the SDK uses the connection type to choose between a local
        /// host, a remote host and launching the host's UI.
        /// </summary>
        public virtual void OpenConnection2(string appID, string appName, ENConnectionType connType)
        {
            connection.Open(appID, appName);
        }

        public virtual void BeginSession(string qbFile, ENOpenMode openMode)
        {
            connection.BeginSession(qbFile, openMode == ENOpenMode.omSingleUser ? CompanyOpenMode.SingleUser
                : openMode == ENOpenMode.omMultiUser ? CompanyOpenMode.MultiUser : CompanyOpenMode.DoNotCare);
        }

        public virtual void EndSession()
        {
            connection.EndSession();
        }

        public virtual void CloseConnection()
        {
            connection.Close();
        }

        public virtual IMsgSetResponse DoRequestsFromXMLString(string qbXMLRequest)
        {
            return new QBFC12Lib.MsgSetResponse(connection.Process(qbXMLRequest));
        }

        public virtual string GetCurrentCompanyFileName()
        {
            return connection.CurrentCompanyFileName();
        }
    }

    public interface IQBBase
    {
    }

    public interface IMsgSetResponse
    {
        IResponseList ResponseList { get; }
        string ToXMLString();
    }

    public interface IResponseList
    {
        int Count { get; }
        IResponse GetAt(int index);
    }

    public interface IResponse
    {
        IQBBase Detail { get; }
        int StatusCode { get; }
        string StatusMessage { get; }
        string StatusSeverity { get; }
    }

    public interface IQBIDType { string GetValue(); }
    public interface IQBStringType { string GetValue(); }
    public interface IQBBoolType { bool GetValue(); }
    public interface IQBAmountType { double GetValue(); }
    public interface IQBDateTimeType { DateTime GetValue(); }
    public interface IQBENAccountTypeType { string GetAsString(); }

    public interface IQBBaseRef
    {
        IQBIDType ListID { get; }
    }

    /// <summary>
    /// ICustomerRet declares no members in this stub, whereas the SDK's customer record exposes
    /// fields such as ListID, Name and EditSequence. The item interfaces below likewise carry only
    /// ListID and EditSequence.
    /// </summary>
    public interface ICustomerRet : IQBBase
    {
    }

    public interface IAccountRet : IQBBase
    {
        IQBIDType ListID { get; }
        IQBDateTimeType TimeCreated { get; }
        IQBDateTimeType TimeModified { get; }
        IQBStringType Name { get; }
        IQBStringType FullName { get; }
        IQBBoolType IsActive { get; }
        IQBBaseRef ParentRef { get; }
        IQBENAccountTypeType AccountType { get; }
        IQBStringType AccountNumber { get; }
        IQBStringType BankNumber { get; }
        IQBStringType Desc { get; }
        IQBAmountType Balance { get; }
        IQBAmountType TotalBalance { get; }
    }

    public interface IItemInventoryRet : IQBBase
    {
        IQBIDType ListID { get; }
        IQBStringType EditSequence { get; }
    }

    public interface IItemInventoryAssemblyRet : IQBBase
    {
        IQBIDType ListID { get; }
        IQBStringType EditSequence { get; }
    }

    public interface IItemServiceRet : IQBBase
    {
        IQBIDType ListID { get; }
        IQBStringType EditSequence { get; }
    }

    public interface IItemOtherChargeRet : IQBBase
    {
        IQBIDType ListID { get; }
        IQBStringType EditSequence { get; }
    }
}
