using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Galbevex;
using Microsoft.Win32;
using Xunit;

// The system monitor as its README command starts it (bin/TorteNiaMonitor.exe, with the event logger and the
// adapter up), used through its tray icon and windows as a user does.
public class MonitorTests
{
    private const string Uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\TorteNia";
    // Mono's trace of what the monitor starts
    private static readonly string trace = Path.Combine(Path.GetTempPath(), "monitor-" + Guid.NewGuid() + ".trace");
    private static readonly Lazy<Tray> tray = new Lazy<Tray>(() =>
    {
        Programs.EventLogger();
        Programs.Adapter();
        // what the installer writes
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Uninstall))
        {
            k.SetValue("Functionality", "INV");
            k.SetValue("VersionType", "SL");
        }
        Tray t = new Tray();
        Programs.Start("TorteNiaMonitor.exe", null, trace);
        Assert.NotEqual(IntPtr.Zero, t.WaitIcon());
        Thread.Sleep(3000);   // the monitor subscribes to the event logger
        return t;
    });

    // picks an item of the tray menu: 0 handheld, 1 QuickBooks, 2 view log, 3 register, 4 help,
    // 5 mobile directions, 6 about, 7 exit
    private static void Menu(int item)
    {
        System.Collections.Generic.List<IntPtr> before = X11.TopLevels();
        X11.Click(tray.Value.Icon, 3);
        IntPtr menu = IntPtr.Zero;
        SpinWait.SpinUntil(() => (menu = X11.TopLevels().Except(before).FirstOrDefault()) != IntPtr.Zero, 10000);
        X11.Click(menu, 1, 40, 12 + 22 * item);
    }

    private static IntPtr LogWindow(string state)
    {
        Menu(2);
        return X11.Find("TorteNia System Monitor (" + state + ")");
    }

    // the event logger passes a message on to the monitor (1 error, 2 warning, 4 information)
    private static void Log(string message, int severity)
    {
        IEvtLogInterface logger = (IEvtLogInterface)Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia");
        logger.LogMessage(message, DateTime.Now, severity);
    }

    // picks the tray menu item; returns the file the monitor handed on to be opened, as Mono's trace names it
    private static string HandedOn(int item)
    {
        Assert.NotEqual(IntPtr.Zero, tray.Value.Icon);
        int before = Programs.Handed(trace).Count;
        Menu(item);
        SpinWait.SpinUntil(() => Programs.Handed(trace).Count > before, 10000);
        return Programs.Handed(trace).LastOrDefault();
    }

    // Help: the Documentation folder where the installer put the programs (the registry's InstallLocation)
    [Fact]
    public void HelpHandsOnTheDocumentationFolder()
    {
        string folder = HandedOn(4);
        Assert.True(Directory.Exists(folder), folder);
        Assert.EndsWith("/Documentation", folder);
    }

    [Fact]
    public void DirectionsToInstallOnAMobileDeviceHandOnTheirPage()
    {
        string page = HandedOn(5);
        Assert.True(File.Exists(page), page);
    }

    [Fact]
    public void TitleFollowsTheServiceState()
    {
        // Mono's ServiceController sees no services on Linux, so the services stay Offline for the monitor.
        IntPtr window = LogWindow("Offline");
        Assert.NotEqual(IntPtr.Zero, window);
        Log("The sync service failed to read the company file.", 1);
        Assert.NotEqual(IntPtr.Zero, X11.Find("TorteNia System Monitor (Error)"));
        X11.Click(X11.FindIn(window, "Clear errors"));
        Assert.NotEqual(IntPtr.Zero, X11.Find("TorteNia System Monitor (Offline)"));
    }

    [Fact]
    public void LogShowsMessagesAndKeepsShowAllInTheIni()
    {
        IntPtr window = LogWindow("Offline");
        string ini = Path.Combine(Programs.Bin, "TorteNia.ini");
        // a warning goes into the log and pops up as a balloon from the tray icon
        Log("Customer C-1 is not uploaded.", 2);
        Assert.NotEqual(IntPtr.Zero, X11.Find("Customer C-1 is not uploaded."));
        X11.Click(X11.FindIn(window, "Show all details"));
        Assert.Contains("ShowAllEvents=false", File.ReadAllText(ini));
        X11.Click(X11.FindIn(window, "Show all details"));
        Assert.Contains("ShowAllEvents=true", File.ReadAllText(ini));
    }

    [Fact]
    public void RegisterRefusesABadLicenceFile()
    {
        string licence = "/tmp/tortenia-monitor-test/bad.dat";
        Directory.CreateDirectory(Path.GetDirectoryName(licence));
        File.WriteAllLines(licence, new[] { "TorteNia", "bm90IGEgbGljZW5jZQ==", "bm90IGEgbGljZW5jZQ==" });
        Menu(3);
        IntPtr dialog = X11.Find("Please select the TorteNia license file");
        Assert.NotEqual(IntPtr.Zero, dialog);
        X11.Type(dialog, licence);
        X11.Keys(dialog, "Return");
        // "License file is invalid or corrupted.", and the file dialog again
        X11.Click(X11.FindIn(X11.Find("TorteNia"), "OK"));
        X11.Click(X11.FindIn(X11.Find("Please select the TorteNia license file"), "Cancel"));
        Assert.True(X11.Gone("Please select the TorteNia license file"));
        using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"Software\Galbevex Group\TorteNia\license"))
            Assert.NotEqual(licence, k == null ? null : k.GetValue("Path"));
        using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Uninstall))
            Assert.Equal("INV", k.GetValue("Functionality"));
    }

    [Fact]
    public void AboutShowsTheEvaluation()
    {
        Menu(6);
        IntPtr about = X11.Find("About TorteNia™");
        Assert.NotEqual(IntPtr.Zero, X11.FindIn(about, "Evaluation license"));
        Assert.True(X11.Windows(about).Any(p => p.Key.EndsWith(" day(s) remaining.")));
        X11.Close(about);
        Assert.True(X11.Gone("About TorteNia™"));
    }

    [Fact]
    public void CollectLogsOpensInTheAdapter()
    {
        IntPtr window = LogWindow("Offline");
        X11.Click(X11.FindIn(window, "Collect logs"));
        IntPtr collect = X11.Find("TorteNia: collect logs");
        X11.Click(X11.FindIn(collect, "Close"));
        Assert.True(X11.Gone("TorteNia: collect logs"));
    }

    [Fact]
    public void BalloonOpensTheTransferDiscrepancyReport()
    {
        // A balloon click acts on the latest message only, and the running sync service logs too: sent again
        // until the balloon is ours when clicked.
        string text = "Transfers do not match. Click here to see the Transfers Discrepancy Report";
        LogWindow("Offline");
        bool opened = false;
        for (int i = 0; i < 5 && !opened; i++)
        {
            Log(text, 2);
            IntPtr balloon = X11.Find(text);
            if (balloon != IntPtr.Zero)
            {
                X11.Click(balloon);
                opened = Programs.WaitForProcess("IMDesktop.exe", "TransferDiscrepancy");
            }
        }
        Assert.True(opened);
    }
}

// A notification area for the monitor's tray icon on the test display: it owns the tray selection and
// takes the icon window the program docks.
class Tray
{
    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] static extern IntPtr XCreateSimpleWindow(IntPtr d, IntPtr p, int x, int y, uint w, uint h, uint bw, UIntPtr b, UIntPtr bg);
    [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] static extern int XSetSelectionOwner(IntPtr d, IntPtr sel, IntPtr w, IntPtr time);
    [DllImport("libX11.so.6")] static extern int XPending(IntPtr d);
    [DllImport("libX11.so.6")] static extern int XNextEvent(IntPtr d, IntPtr[] ev);
    [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);

    private readonly IntPtr d;
    public IntPtr Icon;

    public Tray()
    {
        d = XOpenDisplay(IntPtr.Zero);
        IntPtr w = XCreateSimpleWindow(d, X11.XDefaultRootWindow(d), 0, 0, 1, 1, 0, UIntPtr.Zero, UIntPtr.Zero);
        XSetSelectionOwner(d, XInternAtom(d, "_NET_SYSTEM_TRAY_S0", false), w, IntPtr.Zero);
        XFlush(d);
    }

    // the window of a SYSTEM_TRAY_REQUEST_DOCK client message
    public IntPtr WaitIcon()
    {
        IntPtr[] ev = new IntPtr[24];
        SpinWait.SpinUntil(() =>
        {
            while (XPending(d) > 0)
            {
                XNextEvent(d, ev);
                if ((int)ev[0] == 33 && (long)ev[8] == 0)
                    Icon = ev[9];
            }
            return Icon != IntPtr.Zero;
        }, 30000);
        return Icon;
    }
}
