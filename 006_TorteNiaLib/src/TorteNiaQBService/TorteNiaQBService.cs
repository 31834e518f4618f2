/*
 * Runs as a Windows service that exposes one remoting server object over a local IPC channel and
 * drives a shared CQBHandler worker through the service lifecycle. OnStart opens the channel,
 * publishes the object and creates the worker. Pause, continue and stop are forwarded to the same
 * CQBHandler instance, and stop also removes the channel.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace TorteNiaQBService
{
    /// <summary>
    /// The "TorteNia QuickBooks synchronization" service. It publishes TorteNiaRemotingServer on
    /// ipc://TorteNiaMain/TorteNia and runs the CQBHandler worker.
    /// </summary>
    class TorteNiaQBService : ServiceBase
    {
        /// <summary>
        /// Kept so OnStop can unregister the same channel that OnStart registered.
        /// </summary>
        private IChannel channel;               // remote server channel

        public TorteNiaQBService()
        {
            channel = null;
            this.CanStop = true;
            this.ServiceName = "TorteNia QuickBooks synchronization";
            // Without this flag the service controller never calls OnPause or OnContinue.
            this.CanPauseAndContinue = true;
        }

        protected override void OnStart(string[] args)
        {
            IDictionary channelProperties = new Hashtable();
            channelProperties["secure"] = "false";
            channelProperties["portName"] = "TorteNiaMain";
            // The world SID is translated to its account name, which differs with the system
            // language, so the same group is authorized on any locale.
            channelProperties["authorizedGroup"] = (((new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null)).Translate(typeof(System.Security.Principal.NTAccount))) as System.Security.Principal.NTAccount).Value;
            channel = new IpcChannel(channelProperties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            // Singleton mode sends every client call to one shared server object.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(TorteNiaLib.TorteNiaRemotingServer), "TorteNia", WellKnownObjectMode.Singleton);
            // creates the handler and starts its request processing thread
            CQBHandler.getInstance();
        }

        protected override void OnStop()
        {
            // The worker is told to stop before the channel is removed.
            CQBHandler.getInstance().stopProcessing();
            ChannelServices.UnregisterChannel(channel);
        }

        protected override void OnPause()
        {
            CQBHandler.getInstance().pauseProcessing();
        }

        protected override void OnContinue()
        {
            CQBHandler.getInstance().resumeProcessing();
        }

        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new TorteNiaQBService() });
        }
    }
}
