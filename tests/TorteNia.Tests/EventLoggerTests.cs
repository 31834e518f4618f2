using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using EventLogger;
using Galbevex;
using Xunit;

// The two services run as their users start them: mono-service from bin/ (the folder of TorteNia.ini).
// The tests see the event logger's output as a subscriber of their own.
public sealed class TorteNiaServices : IDisposable
{
    public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    public readonly Subscriber Log = new Subscriber();
    private readonly List<Process> started = new List<Process>();

    public TorteNiaServices()
    {
        IDictionary props = new Hashtable();
        props["name"] = "TorteNiaServiceTests";
        props["portName"] = "TorteNiaServiceTests" + Process.GetCurrentProcess().Id;
        props["secure"] = "false";
        ChannelServices.RegisterChannel(new IpcChannel(props, null, null), false);
        RemotingServices.Marshal(Log, "Log");

        Start("TorteNiaEvtSrv", () => EventLog().LogMessage("ping", DateTime.Now, (int)SeverityStatus.STS_DEBUG));
        Assert.True(EventLog().LogMessage("ipc://" + props["portName"] + "/Log", DateTime.Now, (int)SpecialValue.handlerRegistration));
        StartSyncService();
    }

    // The sync service as the README starts it: with the installer's Initialize sent beside it.
    private void StartSyncService()
    {
        Start("TorteNiaQBService", () => MainService().sendRequest("IsAlive"));
        started.Add(Process.Start(new ProcessStartInfo("csharp", "../scripts/install-subscription.cs") { WorkingDirectory = Bin, UseShellExecute = false }));
    }

    // Stops the sync service as its users do (kill $(cat run/TorteNiaQBService.lock)) and starts it again.
    public void RestartSyncService()
    {
        Process service = started.Find(p => !p.HasExited && p.StartInfo.Arguments.Contains("TorteNiaQBService"));
        Process.Start("kill", service.Id.ToString()).WaitForExit();
        Assert.True(service.WaitForExit(30000));
        started.Remove(service);
        StartSyncService();
    }

    // The service's first download is done (its finish mark is stored), waiting up to two minutes for it.
    public static bool Downloaded()
    {
        return SpinWait.SpinUntil(() => TestDb.Sql("select stmp_value from svs_timestamp where action = 'qb_download' and stmp_type = 'finish'") != null, 120000);
    }

    public static IEvtLogInterface EventLog()
    {
        return (IEvtLogInterface)Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia");
    }

    public static TorteNiaRemotingInterface MainService()
    {
        return (TorteNiaRemotingInterface)Activator.GetObject(typeof(TorteNiaRemotingInterface), "ipc://TorteNiaMain/TorteNia");
    }

    // Starts the service unless it already answers, and waits until it does.
    private void Start(string exe, Action ping)
    {
        if (Answers(ping))
            return;
        string run = Environment.GetEnvironmentVariable("TORTENIA_RUN") ?? Path.Combine(Bin, "../run");
        // It doesn't answer, so a lock file left by a killed run is stale (mono-service won't start beside one).
        File.Delete(Path.Combine(run, exe + ".lock"));
        ProcessStartInfo psi = new ProcessStartInfo("mono", "mono-service.exe -l:" + Path.Combine(run, exe + ".lock") + " " + exe + ".exe");
        psi.WorkingDirectory = Bin;
        psi.UseShellExecute = false;
        psi.EnvironmentVariables["LANG"] = "en_US.UTF-8";
        started.Add(Process.Start(psi));
        for (int i = 0; i < 60 && !Answers(ping); i++)
            Thread.Sleep(500);
        Assert.True(Answers(ping), exe + " does not answer");
    }

    // A recovery starts by clearing the worker's queue (processRecover): what it reads stands for the data events
    // dropped, but a control request queued before it is lost. So a request is sent again until done() holds.
    public static void SendUntil(string request, Func<bool> done)
    {
        for (int i = 0; i < 60 && !done(); i++)
        {
            if (i % 10 == 0)
                MainService().sendRequest(request);
            Thread.Sleep(500);
        }
    }

    private static bool Answers(Action ping)
    {
        try { ping(); return true; }
        catch (Exception) { return false; }
    }

    // Runs the host stand-in as the accounting host raises an event (with Mono's trace of the programs it starts
    // into the file given); returns its exit code.
    public static int Host(string args, string trace = null)
    {
        ProcessStartInfo psi = new ProcessStartInfo("mono", "QBHost.exe " + args);
        psi.WorkingDirectory = Bin;
        psi.UseShellExecute = false;
        Programs.Trace(psi, trace);
        using (Process p = Process.Start(psi))
        {
            p.WaitForExit(60000);
            return p.ExitCode;
        }
    }

    public void Dispose()
    {
        // mono-service stops a service (OnStop) on SIGTERM; the last started stops first.
        started.Reverse();
        foreach (Process p in started.Where(p => !p.HasExited))
        {
            Process.Start("kill", p.Id.ToString()).WaitForExit();
            if (!p.WaitForExit(30000))
                p.Kill();
        }
    }

    // An event logger subscriber (as the system monitor is one) that keeps what it receives.
    public sealed class Subscriber : MarshalByRefObject, IEventLogger
    {
        private readonly List<string> messages = new List<string>();

        public bool LogMessage(string message, DateTime date, int sts)
        {
            lock (messages)
            {
                messages.Add(sts + " " + message);
                Monitor.PulseAll(messages);
            }
            return true;
        }

        public int Count { get { lock (messages) return messages.Count; } }

        // Waits for a message that contains text (from the message numbered "from" on); returns it as
        // "<sts> <message>" or null.
        public string WaitFor(string text, int seconds = 30, int from = 0)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            lock (messages)
                while (true)
                {
                    string found = messages.Skip(from).FirstOrDefault(m => m.Contains(text));
                    if (found != null || DateTime.Now > end)
                        return found;
                    Monitor.Wait(messages, 500);
                }
        }

        public bool Received(string text)
        {
            lock (messages)
                return messages.Exists(m => m.Contains(text));
        }

        public override object InitializeLifetimeService() { return null; }

        public override string ToString() { return "TorteNia tests subscriber"; }
    }
}

[CollectionDefinition("TorteNia services")]
public class TorteNiaServicesCollection : ICollectionFixture<TorteNiaServices> { }

[Collection("TorteNia services")]
public class EventLoggerTests
{
    private readonly TorteNiaServices services;

    public EventLoggerTests(TorteNiaServices services) { this.services = services; }

    [Fact]
    public void MessageReachesTheRegisteredSubscriberButDebugOnesDoNot()
    {
        string id = Guid.NewGuid().ToString();
        IEvtLogInterface log = TorteNiaServices.EventLog();
        log.LogMessage("DEBUG: " + id, DateTime.Now, (int)SeverityStatus.STS_INFO);
        log.LogMessage("Warning " + id, DateTime.Now, (int)SeverityStatus.STS_WARNING);

        Assert.Equal("2 Warning " + id, services.Log.WaitFor("Warning " + id));
        Assert.False(services.Log.Received("DEBUG: " + id));
    }

    [Fact]
    public void ExceptionIsAppendedToTorteNiaLogWhichStartsAnewPastItsLimit()
    {
        string file = Path.Combine(TorteNiaServices.Bin, "TorteNia.log");
        // A log at its 50 MB limit (sparse: nothing is written).
        using (FileStream f = new FileStream(file, FileMode.Create))
            f.SetLength(50000000);
        string id = Guid.NewGuid().ToString();
        IEvtLogInterface log = TorteNiaServices.EventLog();
        // The exception logger is a subscriber as the sync service registers it ([Application] LogException=YES).
        log.LogMessage("ipc://TorteNiaEventLogService/TorteNiaExceptionLogger", DateTime.Now, (int)SpecialValue.handlerRegistration);
        log.LogMessage("Not an exception " + id, DateTime.Now, (int)SeverityStatus.STS_INFO);
        log.LogMessage("Exception System.Exception\r\nMessage: " + id, DateTime.Now, (int)SeverityStatus.STS_ERROR);

        string text = "";
        for (int i = 0; i < 60 && !text.Contains(id); i++)
        {
            Thread.Sleep(500);
            using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                text = f.Length < 1000000 ? new StreamReader(f).ReadToEnd() : "";
        }
        Assert.Contains("E. ", text);
        Assert.Contains(": Exception System.Exception\r\nMessage: " + id, text);
        Assert.DoesNotContain("Not an exception " + id, text);
    }
}
