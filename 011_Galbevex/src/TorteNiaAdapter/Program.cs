using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using Galbevex.Visual;

namespace TorteNiaAdapter
{
    /// <summary>
    /// Hosts the remote UI: the service and the monitor reach CVisualComponents at
    /// ipc://TorteNiaAdapter/TorteNiaVisual, and its windows open in this process.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            ChannelServices.RegisterChannel(new IpcChannel("TorteNiaAdapter"), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(CVisualComponents), "TorteNiaVisual", WellKnownObjectMode.Singleton);
            // Mono's X driver hands this loop the expose events of the windows that CVisualComponents runs on their
            // own threads, and it can throw while one of them paints: the loop goes on
            while (true)
            {
                try { Application.Run(); }
                catch (Exception) { }
            }
        }
    }
}
