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
            Application.Run();
        }
    }
}
