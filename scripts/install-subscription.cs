// What the product's installer does once the sync service runs (scripts/install-registry.cs does its registry part):
// it sends the service "Initialize", which subscribes the COM request handler (001) to the host's company-file and
// menu events. The README's service start runs it from bin/ beside the service. With the subscription in the host
// already it sends nothing; else it sends the request until the host has it (the service's recovery drops the
// requests queued before it), for two minutes at most.
LoadAssembly("TorteNiaLib.dll");
LoadAssembly("Interop.QBFC12.dll");
LoadAssembly("System.Runtime.Remoting");
var host = new Interop.QBFC12.QBSessionManagerClass();
host.OpenConnection2("", "TorteNia installer", Interop.QBFC12.ENConnectionType.ctLocalQBD);
System.Func<bool> subscribed = () => host.DoRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
    + "<QBXMLSubscriptionMsgsRq><SubscriptionQueryRq><SubscriberID>{92461C33-1208-4710-9660-D0EFE3C298ED}</SubscriberID>"
    + "</SubscriptionQueryRq></QBXMLSubscriptionMsgsRq></QBXML>").ToXMLString().Contains("<UIEventSubscriptionRet>");
var service = (TorteNiaRemotingInterface)System.Activator.GetObject(typeof(TorteNiaRemotingInterface), "ipc://TorteNiaMain/TorteNia");
int sent = -10;
for (int i = 0; i < 120 && !subscribed(); i++) {
    if (i - sent >= 10)
        try { service.sendRequest("Initialize"); sent = i; } catch (System.Exception) { }   // the service is not up yet
    System.Threading.Thread.Sleep(1000);
}
host.CloseConnection();
