using System.ServiceProcess;

namespace TorteNiaEvtSrv
{
    /// <summary>
    /// Entry point of the "TorteNia event logger" service.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new TorteNiaEvtLogSrv() });
        }
    }
}
