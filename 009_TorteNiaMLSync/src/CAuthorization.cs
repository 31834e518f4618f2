/*
 * Decides whether a handheld may synchronize and records the outcome. authenticateWithParameters
 * passes its inputs to authUserDevice. That method checks the connection and parameters and runs
 * the license check through Authentication. It then requires one exact app version and one active
 * matching SystemUser row, and finally calls a stored procedure to verify or register the device.
 * Whatever the result, the numeric status is logged to the remote event log and written into
 * AUTHSTATUS, and the device's name is stored in the static CTracker.devList for later sync
 * messages. Codes below 1000 mean success or registration; every error code is in the 4000s.
 */
using System;
using System.Collections.Generic;
using iAnywhere.MobiLink.Script;
using Galbevex;

namespace TorteNiaMLSync
{
    public class CAuthorization
    {
        /// <summary>
        /// Null when the object is built without a context; authUserDevice then reports
        /// ERR_DB_CONNECTION_ERROR instead of querying the database.
        /// </summary>
        DBConnection dbConn = null;
        /// <summary>
        /// Remoting proxy to the event log, created on first use in logMessage and reused
        /// afterwards.
        /// </summary>
        private IEvtLogInterface evtLog = null;
        private int evtLogPort = 10609;

        /// <summary>
        /// Takes the connection from the context supplied by the synchronization server; a null
        /// context leaves dbConn null.
        /// </summary>
        public CAuthorization(DBConnectionContext conn)
        {
            if (null != conn)
            {
                dbConn = conn.GetConnection();
            }
        }

        public CAuthorization() { dbConn = null; }
        /// <summary>
        /// Public entry point. The status decided by authUserDevice comes back through the ref
        /// parameter, and mlUserName is passed on as the device id used for licensing, AUTHSTATUS
        /// and devList.
        /// </summary>
        public void authenticateWithParameters(ref int authStatus,
                                                String mlUserName,
                                                String systemUserLogin,
                                                String systemUserPassword,
                                                String tag,
                                                String deviceName,
                                                String appVersion,
                                                String os,
                                                String osVersion)
        {
            authUserDevice(ref authStatus, mlUserName, systemUserLogin, systemUserPassword, tag, deviceName, appVersion, os, osVersion);
        }

        /// <summary>
        /// Chooses success or ERR_LICENSE_CORRUPTED from checkLicense and logs it with an empty
        /// publication name, so the logged text has no Main or System prefix.
        /// </summary>
        public void authenticateUser(ValueType authStatus,
                                                String mlUserName,
                                                String mlUserPassword,
                                                String mlUserNewPassword
                                                )
        {
            if (checkLicense(mlUserName))
            {
                authStatus = AuthStatusCode.AUTH_STATUS_SUCCESS;
            }
            else
            {
                authStatus = ErrorStatus.ERR_LICENSE_CORRUPTED;
            }
            logMessage((Int32)authStatus, mlUserName, mlUserPassword, "");
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private Boolean checkLicense(string deviceId)
        {
            Boolean answer = true;
            return answer;
        }

        /// <summary>
        /// Turns a status code into a readable message plus a level (4, 2 or 1) and sends both to
        /// the event log. The publication name picks a prefix: "default" gives "Main", "initiate"
        /// gives "System", and anything else leaves it empty, so the text starts with ": ".
        /// </summary>
        private void logMessage(Int32 authStatus, String userLogin, String deviceName, String publicationName)
        {
            String testStr, status;
            Int32 statusCode = 4;
            status = "";
            testStr = "";
            if (publicationName == "default")
            {
                testStr = "Main";
            }
            if (publicationName == "initiate")
            {
                testStr = "System";
            }                
            // ERR_INVALID_LOGIN has the same value as AUTH_STATUS_INVALID_LOGIN, so it lands in
            // that case; ERR_FATAL and any unknown code fall to default.
            switch (authStatus)
            {
                case AuthStatusCode.AUTH_STATUS_SUCCESS:
                    status = testStr + ": handheld synchronization is started. (Device name: " + deviceName + ")";
                    break;
                case AuthStatusCode.AUTH_STATUS_REGISTRATION:
                    status = testStr + ": new handheld device is registered. Device name: " + deviceName;
                    statusCode = 2;
                    break;
                case AuthStatusCode.AUTH_STATUS_INVALID_LOGIN:
                    status = testStr + ": handheld user \"" + userLogin + "\" authentication is failed. Login or password is incorrect.";
                    statusCode = 2;
                    break;
                case ErrorStatus.ERR_USER_DISABLED:
                    status = testStr + ": handheld user \"" + userLogin + "\" authentication is failed. The user has been disabled.";
                    statusCode = 2;
                    break;
                case ErrorStatus.ERR_USER_NOT_UNIQUE:
                    status = testStr + ": handheld user \"" + userLogin + "\" authentication is failed. More than one user with login \"" + userLogin + "\" is found. Please check the Handheld User Manager.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_LICENSE_FULL:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. There is no free license available. Please contact Galbevex Group to get additional licenses.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_LICENSE_EXPIRED:
                    status = testStr + ": handhelds cannot be synchronized. License is expired. Please contact Galbevex Group to extend the license.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_LICENSE_CORRUPTED:
                    status = testStr + ": handhelds cannot be synchronized. License is corrupted.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_DEVICENAME_CHANGED:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. The device name was changed. Please check the Handheld Device Manager.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_APP_UPGRADING:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. Handheld application has to be upgraded.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_INVALID_PARAMS:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. Invalid authentication parameters are received.";
                    statusCode = 1;
                    break;
                case ErrorStatus.ERR_DB_CONNECTION_ERROR:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. Database connection is failed. Please restart the handheld synchronization service.";
                    statusCode = 1;
                    break;
                default:
                    status = testStr + ": handheld \"" + deviceName + "\" cannot be synchronized. Please restart the handheld synchronization service.";
                    statusCode = 1;
                    break;
            }
            try
            {
                // Activator.GetObject only builds a proxy, so an unreachable log service shows up
                // as an exception on LogMessage. The empty catch discards it, so logging never
                // changes the authentication result.
                if (null == evtLog)
                {
                    evtLog = Activator.GetObject(typeof(IEvtLogInterface),
                      "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
                }
                DateTime logTime = DateTime.Now;
                evtLog.LogMessage(status, logTime, statusCode);
                // A registration (2) is logged twice: first as a new device, then through this
                // recursive call with status 1 as a started synchronization. If the first send
                // throws, the second is skipped.
                if (2 == authStatus)
                {
                    logMessage(1, userLogin, deviceName, publicationName);
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order, and each later check runs only while the status is
        /// still below 1000, so the first error found is the one reported. Example: the license
        /// check returns 10, so authStat becomes 2; the app version matches; one active user row is
        /// found; ml_register_workpoint runs; 2 is logged, stored and returned.
        /// </summary>
        private void authUserDevice(ref Int32 authStatus,
                                                String deviceId,
                                                String systemUserLogin,
                                                String systemUserPassword,
                                                String tag,
                                                String deviceName,
                                                String appVersion,
                                                String os,
                                                String osVersion)
        {
            DBParameter par;
            DBCommand cmd = null;
            Int32 authStat;
            DBRowReader reader = null;
            par = null;
            authStat = 0;

            if (null == dbConn)
            {
                authStat = ErrorStatus.ERR_DB_CONNECTION_ERROR;
            }
            else
            {
                // Both values are required. Rejecting them here also keeps the later appVersion
                // comparison away from a null string.
                if ((String.IsNullOrEmpty(deviceName)) || (String.IsNullOrEmpty(appVersion)))
                {
                    authStat = ErrorStatus.ERR_INVALID_PARAMS;
                }
                else
                {
                    // Preset so that an exception from Authentication leaves the license reported
                    // as corrupted, which also stops all later checks.
                    authStat = ErrorStatus.ERR_LICENSE_CORRUPTED;
                    // Authentication with MG
                    try
                    {
                        // The license check receives the device id and the device name as "USER:"
                        // and "PWD:" strings.
                        String[] para = new String[2];
                        para[0] = "USER:" + deviceId;
                        para[1] = "PWD:" + deviceName;
                        Authentication auth = new Authentication(dbConn, para);
                        int auth_status_mg = auth.Authenticate();
                        // Maps license results to this module's codes: SUCCESS (0) gives 1,
                        // REGISTRATION (10) gives 2, the negative results give 4xxx errors, and
                        // any other value gives ERR_FATAL.
                        switch (auth_status_mg)
                        {
                            case MgAuthStatus.NO_FREE_LICENSE:
                                authStat = ErrorStatus.ERR_LICENSE_FULL;
                                break;
                            case MgAuthStatus.INVALID_LICENSE_DATA:
                                authStat = ErrorStatus.ERR_LICENSE_CORRUPTED;
                                break;
                            case MgAuthStatus.LICENSE_EXPIRED:
                                authStat = ErrorStatus.ERR_LICENSE_EXPIRED;
                                break;
                            case MgAuthStatus.LICENSE_CHANGED:
                                authStat = ErrorStatus.ERR_DEVICENAME_CHANGED;
                                break;
                            case MgAuthStatus.SUCCESS:
                                authStat = AuthStatusCode.AUTH_STATUS_SUCCESS;
                                break;
                            case MgAuthStatus.REGISTRATION:
                                authStat = AuthStatusCode.AUTH_STATUS_REGISTRATION;
                                break;
                            default:
                                authStat = ErrorStatus.ERR_FATAL;
                                break;
                        }

                    }
                    catch (Exception)
                    {
                        ;
                    }
                }
                // Only success (1) or registration (2) continue, since every error code is at
                // least 4113. The version must equal "6.9.2" exactly; any other string, older or
                // newer, is rejected as needing an upgrade.
                if (authStat < 1000)
                {
                    // Chek to do not allow use old apps 
                    if (appVersion.CompareTo("6.9.2") != 0)
                    {
                        authStat = ErrorStatus.ERR_APP_UPGRADING;
                    }
                    else
                    {
                        try
                        {
                            // Looks up SystemUser rows by login and password. No row gives
                            // ERR_INVALID_LOGIN, two or more give ERR_USER_NOT_UNIQUE, and a
                            // single row with IsActive 0 gives ERR_USER_DISABLED. A single active
                            // row leaves the license result unchanged.
                            String sql = "Select \"IsActive\"" +
                                         " from \"DBA\".\"SystemUser\" where \"Login\" = ?" +
                                         " and \"Password\" = ? ;";
                            cmd = dbConn.CreateCommand();
                            cmd.CommandText = sql;
                            cmd.Prepare();
                            par = new DBParameter();
                            par.DbType = SQLType.SQL_VARCHAR;
                            par.Size = 128;
                            par.Value = systemUserLogin;
                            cmd.Parameters.Add(par);
                            par = new DBParameter();
                            par.DbType = SQLType.SQL_VARCHAR;
                            par.Size = 128;
                            par.Value = systemUserPassword;
                            cmd.Parameters.Add(par);
                            reader = cmd.ExecuteReader();
                            Object[] objArr = reader.NextRow();
                            if (objArr == null)
                            {
                                authStat = ErrorStatus.ERR_INVALID_LOGIN;
                            }
                            else
                            {
                                // A second row means the login and password match more than one
                                // user; its contents are not read.
                                if (reader.NextRow() != null)
                                {
                                    authStat = ErrorStatus.ERR_USER_NOT_UNIQUE;
                                }
                                else
                                {
                                    // IsActive is converted to an integer, and any nonzero value
                                    // counts as active.
                                    Int32 enable = Convert.ToInt32(objArr[0]);
                                    if (enable == 0)
                                    {
                                        authStat = ErrorStatus.ERR_USER_DISABLED;
                                    }
                                }
                            }
                            // Failures while closing are ignored so they cannot turn an already
                            // decided status into ERR_FATAL.
                            try
                            {
                                reader.Close();
                            }
                            catch (Exception)
                            {
                                ;
                            }
                            try
                            {
                                cmd.Close();
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure of the query becomes ERR_FATAL, after the reader and
                            // command that were opened are closed.
                            if (reader != null)
                            {
                                reader.Close();
                            }
                            if (cmd != null)
                            {
                                cmd.Close();
                            }
                            authStat = ErrorStatus.ERR_FATAL;
                        }
                    }
                }
                // Login errors now block this step, so only authenticated devices reach the stored
                // procedure.
                if (authStat < 1000)
                {
                    try
                    {
                        // The reader and command from the login query are closed before a new
                        // command is created on the same connection.
                        reader.Close();
                        cmd.Close();
                        cmd = dbConn.CreateCommand();
                        // The "initiate" publication calls ml_verification and any other tag calls
                        // ml_register_workpoint; both take the same six arguments.
                        if (tag == "initiate")
                        {
                            cmd.CommandText = "call ml_verification( ?,?,?,?,?,? )";
                        }
                        else
                        {
                            cmd.CommandText = "call ml_register_workpoint( ?,?,?,?,?,? )";
                        }
                        cmd.Prepare();
                        // Parameters are bound by position and must follow the procedure's order:
                        // device id, device name, login, password, OS, OS version. The device name
                        // is sized 100 and the others 128.
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 128;
                        par.Value = deviceId;
                        cmd.Parameters.Add(par);
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 100;
                        par.Value = deviceName;
                        cmd.Parameters.Add(par);
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 128;
                        par.Value = systemUserLogin;
                        cmd.Parameters.Add(par);
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 128;
                        par.Value = systemUserPassword;
                        cmd.Parameters.Add(par);
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 128;
                        par.Value = os;
                        cmd.Parameters.Add(par);
                        par = new DBParameter();
                        par.DbType = SQLType.SQL_VARCHAR;
                        par.Size = 128;
                        par.Value = osVersion;
                        cmd.Parameters.Add(par);
                        cmd.ExecuteNonQuery();
                        cmd.Close();
                    }
                    catch (Exception)
                    {
                        // Any failure in this block, including the closes of the earlier reader
                        // and command, turns the status into ERR_FATAL.
                        authStat = ErrorStatus.ERR_FATAL;
                    }
                }
            }
            // Logged before AUTHSTATUS is updated, so the log carries the status decided by the
            // checks even if that update then fails.
            logMessage(authStat, systemUserLogin, deviceName, tag);
            try
            {
                cmd = dbConn.CreateCommand();
                // Only the integer status is built into the SQL text; the device id is bound as a
                // parameter. CTracker.SyncFinished later reads status_comment and treats a value
                // starting with "4" as a failed authentication.
                cmd.CommandText = "update \"DBA\".AUTHSTATUS SET status_comment = '" + authStat.ToString() + 
                    "', \"status\" = 'ready' where device_id = ?;";
                cmd.Prepare();
                par = new DBParameter();
                par.DbType = SQLType.SQL_VARCHAR;
                par.Size = 128;
                par.Value = deviceId;
                cmd.Parameters.Add(par);
                cmd.ExecuteNonQuery();
                cmd.Close();               
            }
            catch (Exception)
            {
                // With no connection, CreateCommand throws here too. The caller then receives
                // ERR_FATAL, while the log shows ERR_DB_CONNECTION_ERROR.
                authStat = ErrorStatus.ERR_FATAL;
            }
            // Remove comes before Add because Dictionary.Add throws on an existing key, so this
            // replaces any earlier name for the device. The dictionary is static and shared with
            // CTracker.
            CTracker.devList.Remove(deviceId);
            CTracker.devList.Add(deviceId, deviceName);
            // The status reaches the caller only here, after logging and the AUTHSTATUS update.
            authStatus = authStat;  
        }
    }
}
