/*
 * Hosts the event logger as a Windows service that publishes the message handler and an exception
 * logger over a local IPC remoting channel. OnStart registers the channel and both objects, then
 * starts a thread that runs the handler's processing loop. OnStop closes the channel first so no
 * new calls arrive, then stops the loop and waits for it to finish.
 */
using System;
using System.Collections;
using EventLogger;
using System.ServiceProcess;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using Galbevex;

namespace TorteNiaEvtSrv
{
    /// <summary>
    /// Class "TorteNiaEvtLogSrv" is an service implementation class.
    /// </summary>
    class TorteNiaEvtLogSrv : ServiceBase
    {
        private IChannel channel;               // remote server channel
        /// <summary>
        /// Service constructor.
        /// </summary>
        public TorteNiaEvtLogSrv()
        {
            channel = null;
            // If a property setter throws, bCreated stays false and the finally block disposes the
            // partly built service before the exception propagates.
            bool bCreated = false;
            try
            {
                this.CanStop = true;
                this.ServiceName = "TorteNia event logger";
                this.CanPauseAndContinue = false; // no
                bCreated = true;
            }
            finally
            {
                if (!bCreated)
                {
                    Dispose(true);
                }
            }
        }
        /// <summary>
        /// This method is called when the service gets started.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            IDictionary channelProperties = null;
            channelProperties = new Hashtable();
            channelProperties["secure"] = "false";
            channelProperties["portName"] = "TorteNiaEventLogService";
            // Resolves the well-known World SID to its local account name and lets that group
            // connect to the channel.
            channelProperties["authorizedGroup"] = (((new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null)).Translate(typeof(System.Security.Principal.NTAccount))) as System.Security.Principal.NTAccount).Value;
            channel = new IpcChannel(channelProperties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            // register as server 
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(Galbevex.TorteNiaEvtMsgHdl), "TorteNia", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExceptionLogger.CExceptionLogger), "TorteNiaExceptionLogger", WellKnownObjectMode.Singleton);
            // The processing loop blocks until stopped, so it runs on its own thread and OnStart
            // can return to the service controller.
            new System.Threading.Thread(initHandler).Start();
        }
        /// <summary>
        /// This method is called when the service is stopped.
        /// This method stop message event log handler.
        /// </summary>
        protected override void OnStop()
        {
            ChannelServices.UnregisterChannel(channel);
            // Blocks until the worker thread started in OnStart has left its loop.
            TorteNiaEvtMsgHdl.getInstance().stopProcessing();
        }
        private void initHandler()
        {
            DateTime dt = DateTime.Now;
            // Queued before the loop starts, so it is the first message delivered.
            TorteNiaEvtMsgHdl.getInstance().LogMessage("TorteNia event logger service is started.", dt, SeverityStatus.STS_INFO);
            TorteNiaEvtMsgHdl.getInstance().processLogMessages();
        }
    }
}
