using Xunit;

// The sync service (TorteNiaQBService under mono-service) takes requests on ipc://TorteNiaMain/TorteNia
// and reports through the event logger.
[Collection("TorteNia services")]
public class ServiceTests
{
    private readonly TorteNiaServices services;

    public ServiceTests(TorteNiaServices services) { this.services = services; }

    [Fact]
    public void ControlRequestSentOverIpcIsHandledByTheWorker()
    {
        TorteNiaServices.SendUntil("SwitchToMultiLocationMode", () => services.Log.Received("switched to multi-location mode"));

        Assert.Equal("2 TorteNia has been switched to multi-location mode. It is recommended to restart QuickBooks.",
            services.Log.WaitFor("switched to multi-location mode"));
    }
}
