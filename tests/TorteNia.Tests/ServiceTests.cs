using System.IO;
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

    // With the settings db/start.sh's new database is made with (no row added here).
    [Fact]
    public void TheServiceStartDownloadsWhenNothingIsDownloadedYet()
    {
        TestDb.Sql("delete from svs_timestamp");   // as before the first download
        services.RestartSyncService();

        Assert.True(TorteNiaServices.Downloaded());
    }

    [Fact]
    public void AStartAfterTheFirstDownloadSendsNoFirstStartPage()
    {
        Assert.True(TorteNiaServices.Downloaded());
        int from = services.Log.Count;
        services.RestartSyncService();

        Assert.NotNull(services.Log.WaitFor("synchronization service is started", 60, from));
        Assert.Null(services.Log.WaitFor("first_start.htm", 0, from));
    }

    // The page goes to the monitor (an STS_HELP message), which hands it to the desktop to open.
    [Fact]
    public void TheFirstStartPageIsAPageBesideTheService()
    {
        TestDb.Sql("delete from svs_timestamp");   // as before the first download
        int from = services.Log.Count;
        services.RestartSyncService();

        string page = services.Log.WaitFor("first_start.htm", 60, from);
        Assert.StartsWith("7 ", page);
        Assert.True(File.Exists(page.Substring(2)), page);
        Assert.True(TorteNiaServices.Downloaded());
    }
}
