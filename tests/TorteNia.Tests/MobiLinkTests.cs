/*
 * Runs the MobiLink authentication and tracking handlers against the ODBC data source and the
 * machine registry as the sync server would, one simulated handheld per test. The constructor
 * snapshots the registry values the handlers read and then overwrites them, so Keep must run
 * before any registry write for the snapshot to hold the prior values. It then seeds one active
 * and one inactive user. Dispose closes the context, deletes every row keyed mlt_ or MLT, and then
 * replays the registry snapshots. xUnit builds a new instance per test, so the context and the
 * restore list are never shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters.Binary;
using iAnywhere.MobiLink.Script;
using Microsoft.Win32;
using TorteNiaMLSync;
using Xunit;
using static TestDb;

// The MobiLink scripts (009 with 012's rules) as the MobiLink server calls them for one handheld:
// a connection context on the database of db/start.sh (DSN TorteNia), the handlers in the server's order.
// The registry holds what the installer stores (evaluation start `policy`, VersionType); no licence file.
public class MobiLinkTests : IDisposable
{
    /// <summary>
    /// IntPtr.Size is 8 in a 64-bit process, so there the path names the Wow6432Node branch to
    /// reach the key that a 32-bit process sees under the plain path.
    /// </summary>
    private static readonly string regPath = IntPtr.Size == 8 ? "Software\\Wow6432Node\\Galbevex Group\\TorteNia" : "Software\\Galbevex Group\\TorteNia";
    // the edition's key, where the rules look for it first
    private static readonly string uninstall = (Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia") != null
        ? "Software\\Wow6432Node\\" : "Software\\") + "Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia";
    /// <summary>
    /// Undo actions are inserted at the front, so Dispose runs them in reverse order of the Keep
    /// calls and the rules key is restored before its parent, whose undo may delete the whole tree.
    /// </summary>
    private readonly List<Action> restore = new List<Action>();
    /// <summary>
    /// One connection context per test instance, handed to every handler the way the server passes
    /// it.
    /// </summary>
    private readonly DBConnectionContext context = new DBConnectionContext("DSN=TorteNia");

    public MobiLinkTests()
    {
        Keep(regPath, "policy");
        Keep(uninstall, "VersionType");
        Keep(regPath + "\\rules", null);
        // Keep above has already saved the rules key's values or queued its deletion; false makes
        // a missing key no error.
        Registry.LocalMachine.CreateSubKey(regPath).DeleteSubKeyTree("rules", false);
        // Every test starts from the unstarted mark and edition ML, and a test that needs another
        // state calls Installed again to overwrite both values.
        Installed(null, "ML");
        Sql("delete from SystemUser where Login like 'mlt_%'");
        // Only mlt_user (ListID MLT-1) is active, and the sync test expects MLT-1 in WhoActive
        // after it logs in.
        Sql("insert into SystemUser (ListID, Login, Password, IsActive) values ('MLT-1', 'mlt_user', 'pw1', 1), ('MLT-2', 'mlt_off', 'pw2', 0)");
    }

    public void Dispose()
    {
        context.Close();
        Sql("delete from SystemUser where Login like 'mlt_%'");
        // Each entry is a table plus its key column, so the appended text gives for example
        // "delete from WorkPoint where ListID like 'MLT%'", which removes MLT-DEV1 and MLT-DEV2
        // and whatever the handlers wrote for them.
        foreach (string t in new[] { "AUTHSTATUS where device_id", "WhoActive where WorkPoint", "WorkPoint where ListID", "SystemMessage where WorkPointID" })
            Sql("delete from " + t + " like 'MLT%'");
        // The registry is restored last, after the context that used it is closed.
        restore.ForEach(a => a());
    }

    // Saves a registry value (or a whole key's values) and puts it back after the test (a new key is removed).
    private void Keep(string key, string name)
    {
        // A key that did not exist has nothing to save, so its undo just deletes any tree the test
        // created.
        if (Registry.LocalMachine.OpenSubKey(key) == null)
        {
            restore.Insert(0, () => Registry.LocalMachine.DeleteSubKeyTree(key, false));
            return;
        }
        RegistryKey k = Registry.LocalMachine.OpenSubKey(key);
        Dictionary<string, object> saved = new Dictionary<string, object>();
        // A null name snapshots every value. A named value that is absent is saved as null, and
        // the undo deletes it instead of writing it back.
        foreach (string n in name == null ? k.GetValueNames() : new[] { name })
            saved[n] = k.GetValue(n);
        k.Close();
        restore.Insert(0, () =>
        {
            RegistryKey w = Registry.LocalMachine.CreateSubKey(key);
            // For a whole-key snapshot, values added during the test are removed first so that
            // only the saved set remains.
            if (name == null)
                foreach (string n in w.GetValueNames()) w.DeleteValue(n);
            foreach (KeyValuePair<string, object> v in saved)
                if (v.Value == null) w.DeleteValue(v.Key, false); else w.SetValue(v.Key, v.Value);
            w.Close();
        });
    }

    // What the installer stores: the evaluation start (null: the not-yet-started mark 2001-12-20) and the edition.
    private static void Installed(DateTime? evaluationStart, string versionType)
    {
        MemoryStream ms = new MemoryStream();
        // The policy value is the BinaryFormatter serialization of a DateTime, and
        // EvaluationPeriodIsEnforced deserializes it the same way to see what the handlers wrote
        // back.
        new BinaryFormatter().Serialize(ms, evaluationStart ?? new DateTime(2001, 12, 20));
        RegistryKey k = Registry.LocalMachine.CreateSubKey(regPath);
        k.SetValue("policy", ms.ToArray(), RegistryValueKind.Binary);
        k.Close();
        k = Registry.LocalMachine.CreateSubKey(uninstall);
        k.SetValue("VersionType", versionType);
        k.Close();
    }


    // authenticate_parameters for a handheld running the current app version.
    private int Authenticate(string device, string login, string password)
    {
        // The handler reports its outcome by overwriting status. The name "Handheld " plus the
        // device id is what the first test reads back from WorkPoint.
        int status = 1000;
        new CAuthorization(context).authenticateWithParameters(ref status, device, login, password, "default", "Handheld " + device, "6.9.2", "WinCE", "6.0");
        return status;
    }

    [Fact]
    public void KnownUserOnRegisteredDeviceIsAuthenticated()
    {
        // A first call from an unknown device registers it as an active WorkPoint instead of
        // succeeding. A second call then succeeds and leaves AUTHSTATUS at ready with comment 1.
        Assert.Equal(AuthStatusCode.AUTH_STATUS_REGISTRATION, Authenticate("MLT-DEV1", "mlt_user", "pw1"));
        Assert.Equal("Handheld MLT-DEV1", Sql("select Name from WorkPoint where ListID = ? and IsActive = 1", "MLT-DEV1"));
        Assert.Equal(AuthStatusCode.AUTH_STATUS_SUCCESS, Authenticate("MLT-DEV1", "mlt_user", "pw1"));
        Assert.Equal("ready|1", Sql("select status || '|' || status_comment from AUTHSTATUS where device_id = ?", "MLT-DEV1"));
    }

    [Theory]
    [InlineData("mlt_user", "wrong", ErrorStatus.ERR_INVALID_LOGIN)]
    [InlineData("mlt_nobody", "pw1", ErrorStatus.ERR_INVALID_LOGIN)]
    [InlineData("mlt_off", "pw2", ErrorStatus.ERR_USER_DISABLED)]
    public void WrongLoginIsRefused(string login, string password, int expected)
    {
        // A refusal returns the error code as status and also stores it as text in status_comment.
        Assert.Equal(expected, Authenticate("MLT-DEV1", login, password));
        Assert.Equal(expected.ToString(), Sql("select status_comment from AUTHSTATUS where device_id = ?", "MLT-DEV1"));
    }

    [Fact]
    public void DeviceBeyondLicensedCountIsRefused()
    {
        // Under SL the second distinct device is refused while the registered first one still
        // succeeds, so the count is per device, not per call.
        Installed(null, "SL");
        Assert.Equal(AuthStatusCode.AUTH_STATUS_REGISTRATION, Authenticate("MLT-DEV1", "mlt_user", "pw1"));
        Assert.Equal(ErrorStatus.ERR_LICENSE_FULL, Authenticate("MLT-DEV2", "mlt_user", "pw1"));
        Assert.Equal(AuthStatusCode.AUTH_STATUS_SUCCESS, Authenticate("MLT-DEV1", "mlt_user", "pw1"));
    }

    // The evaluation runs 30 days from the first authentication (the installer's mark becomes today).
    [Theory]
    [InlineData(null, AuthStatusCode.AUTH_STATUS_REGISTRATION)]
    [InlineData(30, ErrorStatus.ERR_LICENSE_EXPIRED)]
    public void EvaluationPeriodIsEnforced(int? startedDaysAgo, int expected)
    {
        // For null the mark stays, and the first authentication registers and rewrites policy to
        // today, so the check below compares with today minus 0. For 30 the start is 30 days back,
        // authentication is refused and policy stays at today minus 30.
        Installed(startedDaysAgo.HasValue ? DateTime.Today.AddDays(-startedDaysAgo.Value) : (DateTime?)null, "ML");
        Assert.Equal(expected, Authenticate("MLT-DEV1", "mlt_user", "pw1"));
        byte[] policy = (byte[])Registry.LocalMachine.OpenSubKey(regPath).GetValue("policy");
        Assert.Equal(DateTime.Today.AddDays(-(startedDaysAgo ?? 0)), new BinaryFormatter().Deserialize(new MemoryStream(policy)));
    }

    // Listens where the sync service does (ipc://TorteNiaMain/TorteNia, so the service must not be running) and
    // keeps what it is sent.
    private class SyncService : TorteNiaRemotingInterface
    {
        public readonly List<string> Requests = new List<string>();
        public override void sendRequest(string request) { Requests.Add(request); }
    }

    [Theory]
    [InlineData("mlt_user", "pw1", 1)]
    [InlineData("mlt_user", "wrong", 0)]
    public void SyncIsTrackedAndReportedToTheSyncService(string login, string password, int syncOk)
    {
        SyncService service = new SyncService();
        // The port name here and the object URI given to Marshal below form the ipc address the
        // handlers post to; registration fails if another listener holds the port.
        IpcChannel channel = new IpcChannel(new Dictionary<string, string> { { "name", "MobiLinkTests" }, { "portName", "TorteNiaMain" } }, null, null);
        ChannelServices.RegisterChannel(channel, false);
        RemotingServices.Marshal(service, "TorteNia");
        try
        {
            Authenticate("MLT-DEV1", login, password);
            Sql("insert into SystemMessage (WorkPointID, Type, SystemMessage) values (?, 'I', 'mlt')", "MLT-DEV1");
            // The tracker shares the context, so it sees the WhoActive and SystemMessage rows
            // written above.
            CTracker tracker = new CTracker(context);
            if (syncOk == 1)
            {
                Assert.Equal("MLT-1", Sql("select SystemUser from WhoActive where WorkPoint = ?", "MLT-DEV1"));
                // Start and begin-download come before finish on a good sync; they send LoadUnits
                // and then BeginDownload with the time formatted to milliseconds.
                tracker.synchronizationStarted("MLT-DEV1");
                tracker.beginDownload(new DateTime(2020, 1, 2, 3, 4, 5), "MLT-DEV1");
            }
            // Finish runs in both cases and clears the device's WhoActive and SystemMessage rows
            // either way, but with 0 it sends nothing to the service.
            tracker.defaultSynchronizationFinished("MLT-DEV1", syncOk);

            Assert.Null(Sql("select WorkPoint from WhoActive where WorkPoint = ?", "MLT-DEV1"));
            Assert.Null(Sql("select WorkPointID from SystemMessage where WorkPointID = ?", "MLT-DEV1"));
            if (syncOk == 1)
            {
                Assert.Equal(3, service.Requests.Count);
                Assert.Equal("LoadUnits", service.Requests[0]);
                Assert.Equal("BeginDownload|MLT-DEV1|2020-01-02 03:04:05.000", service.Requests[1]);
                Assert.Matches(@"^MobiLink\|Finished\|\d{4}-\d\d-\d\d [\d:.]+\|MLT-DEV1\|Main$", service.Requests[2]);
            }
            else
                Assert.Empty(service.Requests);
        }
        finally
        {
            // Unpublishing and unregistering in finally frees the port for the next theory case
            // even when an assert fails.
            RemotingServices.Disconnect(service);
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
