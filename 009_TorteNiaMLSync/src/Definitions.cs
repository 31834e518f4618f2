/*
 * Integer codes shared by the authorization and tracking classes. Success and registration are 1
 * and 2, while every error is in the 4100s. CAuthorization's below-1000 test and CTracker's
 * leading "4" test both rely on this split.
 */
using System;

namespace TorteNiaMLSync
{
    public class ActionCode
    {
        public const Int32 STOP_SYNC = 3000;
    }
    public class AuthStatusCode
    {
        public const Int32 AUTH_STATUS_SUCCESS = 1;
        public const Int32 AUTH_STATUS_REGISTRATION = 2;
        /// <summary>
        /// Same value as ERR_INVALID_LOGIN, so both names select the same logMessage case.
        /// </summary>
        public const Int32 AUTH_STATUS_INVALID_LOGIN = 4113;
    }
    public class MgAuthStatus
    {
        /// <summary>
        /// Results returned by Authentication.Authenticate, which authUserDevice maps to the codes
        /// below.
        /// </summary>
        public const Int32 SUCCESS = 0;
        public const Int32 REGISTRATION = 10;
        public const Int32 NO_FREE_LICENSE = -10;
        public const Int32 LICENSE_CHANGED = -20;
        public const Int32 LICENSE_EXPIRED = -30;
        public const Int32 INVALID_LICENSE_DATA = -40;
    }
    public class ErrorStatus
    {
        public const Int32 ERR_USER_DISABLED = 4115;
        public const Int32 ERR_USER_NOT_UNIQUE = 4114;
        public const Int32 ERR_LICENSE_FULL = 4130;
        public const Int32 ERR_LICENSE_EXPIRED = 4132;
        public const Int32 ERR_LICENSE_CORRUPTED = 4129;
        public const Int32 ERR_DEVICENAME_CHANGED = 4131;
        public const Int32 ERR_APP_UPGRADING = 4133;
        public const Int32 ERR_INVALID_PARAMS = 4116;
        public const Int32 ERR_INVALID_LOGIN = 4113;
        public const Int32 ERR_DB_CONNECTION_ERROR = 4177;
        public const Int32 ERR_FATAL = 4178;
    }
}
