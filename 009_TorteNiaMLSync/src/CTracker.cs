/*
 * Reacts to synchronization events for each device. It forwards them as pipe-separated text
 * requests to the main service and as messages to the event log, both over lazily created remoting
 * proxies whose failures are ignored. synchronizationStarted records a start time shared by all
 * instances. When a publication finishes, SyncFinished removes the device's WhoActive and
 * SystemMessage rows, reads the status that CAuthorization stored in AUTHSTATUS, and reports
 * completion or failure using the name CAuthorization put into devList. Errors reported by the
 * server are only logged.
 */
using System;
using System.Collections.Generic;
using iAnywhere.MobiLink.Script;
using Galbevex;

namespace TorteNiaMLSync
{
    public class CTracker
    {
        private DBConnection dbConn = null;
        /// <summary>
        /// Maps device id to device name. CAuthorization fills it after every authentication, and
        /// SyncFinished reads it for log text.
        /// </summary>
        public static Dictionary<String, String> devList = new Dictionary<string, string>();
        
        private TorteNiaRemotingInterface remotingSrv = null;
        private IEvtLogInterface evtLog = null;
        private Int32 mainServicePort = 10709;
        private Int32 evtLogPort = 10609;
        /// <summary>
        /// Static, so one value serves every instance and the latest synchronizationStarted call
        /// wins; until that first call it lies two years in the future.
        /// </summary>
        private static DateTime mlSyncStart = DateTime.Now.AddYears(2);
      
        public CTracker(DBConnectionContext conn) {
            if (null != conn)
            {
                dbConn = conn.GetConnection();
            }
        }

        public CTracker() {
        }

        /// <summary>
        /// The deviceId argument is not used; only the start time and a "LoadUnits" request are
        /// recorded.
        /// </summary>
        public void synchronizationStarted(String deviceId)
        {
            mlSyncStart = DateTime.Now;
            sendRequest("LoadUnits");
        }

        /// <summary>
        /// The suffix names the publication at the end of the finished request sent by
        /// SyncFinished.
        /// </summary>
        public void initiateSynchronizationFinished(String deviceId, Int32 syncStatus)
        {
            SyncFinished(deviceId, syncStatus, "|System");
        }

        public void defaultSynchronizationFinished(String deviceId, Int32 syncStatus)
        {
            SyncFinished(deviceId, syncStatus, "|Main");
        }

        /// <summary>
        /// Does nothing without a connection, and any database error ends the method silently
        /// through the empty catch.
        /// </summary>
        public void SyncFinished(String deviceId, Int32 syncStatus, String syncName)
        {            
            if (null != dbConn)
            {
                String devName = deviceId;
                // On a missing key TryGetValue sets devName to null, replacing the device id, so
                // the log text then shows an empty name.
                devList.TryGetValue(deviceId, out devName);
                DBCommand cmd = null;
                DBParameter par;
                try
                {
                    cmd = dbConn.CreateCommand();
                    cmd.CommandText = "Delete from \"DBA\".\"WhoActive\" " +
                            "where \"WorkPoint\" = ? ";
                    cmd.Prepare();
                    par = new DBParameter();
                    par.DbType = SQLType.SQL_VARCHAR;
                    par.Size = 128;
                    par.Value = deviceId;
                    cmd.Parameters.Add(par);
                    cmd.ExecuteNonQuery();
                    cmd.Close();  
                    cmd = dbConn.CreateCommand();  
                    cmd.CommandText = "Delete from \"SystemMessage\" " +
                        " where \"SystemMessage\".\"WorkPointID\" = ?";
                    cmd.Prepare();
                    par = new DBParameter();
                    par.DbType = SQLType.SQL_VARCHAR;
                    par.Size = 128;
                    par.Value = deviceId;
                    cmd.Parameters.Add(par);
                    cmd.ExecuteNonQuery();
                    cmd.Close();
                    cmd = dbConn.CreateCommand();
                    cmd.CommandText = "select \"status_comment\" from AUTHSTATUS where device_id = ? ";
                    cmd.Prepare();
                    par = new DBParameter();
                    par.DbType = SQLType.SQL_VARCHAR;
                    par.Size = 128;
                    par.Value = deviceId;
                    cmd.Parameters.Add(par);
                    // If AUTHSTATUS has no row for the device, objArr is null and the resulting
                    // exception is swallowed, so nothing is reported.
                    DBRowReader reader = cmd.ExecuteReader();
                    Object[] objArr = reader.NextRow();
                    String answ = Convert.ToString(objArr[0]);
                    // Every error code from CAuthorization starts with "4", so those devices get
                    // no completion message. Example: "2" with syncStatus 1 logs completion and
                    // sends "MobiLink|Finished|<start time>|<device id>|Main", while "4133" sends
                    // nothing.
                    if (!answ.StartsWith("4"))
                    {
                        // A nonzero syncStatus is logged as completed at level 4; zero is logged
                        // as failed at level 1.
                        if (syncStatus != 0)
                        {
                            logMessage("Handheld synchronization is completed: data from handheld is received, new data is sent to handheld. (Device name: " + devName + ")");
                            sendRequest("MobiLink|Finished|" + mlSyncStart.ToString("yyyy-MM-dd HH:mm:ss.fff") + "|" + deviceId + syncName);
                        }
                        else
                        {
                            logMessage("Handheld synchronization is failed. (Device name:" + devName + ")", 1);
                        }
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    ;
                }
                cmd.Close();
            }            
        }

        public void beginDownload(DateTime lastDownload, String username)
        {
            // The timestamp uses the same yyyy-MM-dd HH:mm:ss.fff format as the finished request.
            sendRequest("BeginDownload|" + username + "|" + lastDownload.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }


        public void endConnection()
        {
        }

        /// <summary>
        /// Logs the server's error text with the device and table at level 4; errorCode is not
        /// used.
        /// </summary>
        public void handleError(ValueType actionCode, Int32 errorCode, String errorMessage, String deviceId, String tableName)
        {
            actionCode = ActionCode.STOP_SYNC;
            logMessage("Handheld synchronization error: " + errorMessage + " (device ID " + deviceId + ", table " + tableName + ")",4);
        }

        public void handleOdbcError(ValueType actionCode, String odbcState, String errorMessage, String deviceId, String tableName)
        {
            actionCode = ActionCode.STOP_SYNC;
            logMessage("Handheld synchronization error: " + errorMessage + " (device ID " + deviceId + ", table " + tableName + ")",4);
        }

        /// <summary>
        /// Creates the proxy once and reuses it. Every failure is swallowed, so logging never
        /// interrupts synchronization.
        /// </summary>
        public void logMessage(String message, Int32 sts)
        {
            try
            {
                if (null == evtLog)
                {
                    evtLog = Activator.GetObject(typeof(IEvtLogInterface),
                      "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
                }
                DateTime logTime = DateTime.Now; 
                evtLog.LogMessage(message, logTime, sts);
            }
            catch (Exception)
            {
                ;
            }
        }

        public void logMessage(String message)
        {
            logMessage(message,4); 
        }

       
        /// <summary>
        /// Uses the same lazy proxy pattern as logMessage. A failed send leaves the proxy in place,
        /// so later requests try it again.
        /// </summary>
        public void sendRequest(String request)
        {
            try
            {
                if (null == remotingSrv)
                {
                     remotingSrv = Activator.GetObject(typeof(TorteNiaRemotingInterface),
                      "ipc://TorteNiaMain/TorteNia") as TorteNiaRemotingInterface;
                } 
                remotingSrv.sendRequest(request);
            }
            catch (Exception)
            {
               ; 
            }
        }
    }
}
