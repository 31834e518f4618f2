using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Galbevex.Visual;
using Xunit;

// The remote UI adapter as its README command starts it (bin/TorteNiaAdapter.exe), called over IPC the way
// the sync service and the monitor call it; its windows are found and clicked through the X display.
public class AdapterTests
{
    private static CVisualComponents Visual()
    {
        Programs.Adapter();
        return (CVisualComponents)Activator.GetObject(typeof(CVisualComponents), "ipc://TorteNiaAdapter/TorteNiaVisual");
    }

    [Fact]
    public void ProgressWindowShowsAndSteps()
    {
        CVisualComponents visual = Visual();
        visual.showProgressWnd("Reading items", 4, false);
        visual.stepProgressBar();
        visual.stepProgressBar();
        Assert.NotEqual(IntPtr.Zero, X11.Find("Reading items (50%)"));
        visual.closeProgressWnd();
        Assert.True(X11.Gone("Reading items (50%)"));
    }

    [Fact]
    public void DownloadProgressShowsRemainingTransactionsAndStatus()
    {
        CVisualComponents visual = Visual();
        visual.showDownloadProgress();
        Assert.NotEqual(IntPtr.Zero, X11.Find("TorteNia: reading data from QuickBooks (done)", "TorteNia: reading data from QuickBooks (in progress)"));
        visual.setTransactionStatus(DownloadProgress.Status.in_progress, "Invoice 1001", true);
        Assert.NotEqual(IntPtr.Zero, X11.Find("TorteNia: reading data from QuickBooks (in progress)"));
        Assert.NotEqual(IntPtr.Zero, X11.Find("Transactions remaining: 0"));
        visual.setTransactionStatus(DownloadProgress.Status.stopped, "Invoice 1001", true);
        Assert.NotEqual(IntPtr.Zero, X11.Find("TorteNia: reading data from QuickBooks (stopped)"));
        visual.setTransactionStatus(DownloadProgress.Status.done, "", true);
        Assert.NotEqual(IntPtr.Zero, X11.Find("Loading is completed."));
        Assert.True(visual.hideDownloadProgress());
        Assert.True(X11.Gone("Loading is completed."));
    }

    [Fact]
    public void CollectLogsCopiesTheLogsToTheDesktop()
    {
        string[] logs = Directory.GetFiles(Programs.Bin, "*.log").Select(Path.GetFileName).OrderBy(f => f).ToArray();
        Visual().showCollectLogs();
        IntPtr window = X11.Find("TorteNia: collect logs");
        Assert.NotEqual(IntPtr.Zero, X11.FindIn(window, logs.Length + " log file(s) found in " + Programs.Bin.TrimEnd('/')));
        string desktop = Path.Combine(Programs.Home, "Desktop");
        int before = Directory.Exists(desktop) ? Directory.GetDirectories(desktop).Length : 0;
        X11.Click(X11.FindIn(window, "Collect"));
        Assert.True(SpinWait.SpinUntil(() => Directory.Exists(desktop) && Directory.GetDirectories(desktop).Length == before + 1, 10000));
        string collected = Directory.GetDirectories(desktop).OrderBy(Directory.GetCreationTimeUtc).Last();
        Assert.Equal(logs, Directory.GetFiles(collected).Select(Path.GetFileName).OrderBy(f => f));
        X11.Click(X11.FindIn(window, "Close"));
        if (!X11.Gone("TorteNia: collect logs"))
            X11.Click(X11.FindIn(window, "Close"));   // the click right after Collect was once lost in a full run
        Assert.True(X11.Gone("TorteNia: collect logs"));
    }

    [Fact]
    public void YesNoDialogGivesTheAnswer()
    {
        CVisualComponents visual = Visual();
        foreach (string button in new[] { "Yes", "No" })
        {
            bool answer = button == "No";
            Exception thrown = null;
            Thread asking = new Thread(() => { try { answer = visual.showDialog("Upload the changes?"); } catch (Exception e) { thrown = e; } });
            asking.Start();
            // a click that comes before the dialog takes input (or on the last dialog's button, not yet gone) is lost,
            // as a user's is: the button is clicked again until the answer comes
            for (int i = 0; i < 5 && !asking.Join(i == 0 ? 0 : 2000); i++)
                X11.Click(X11.Find(button));
            Assert.True(asking.Join(10000));
            Assert.Null(thrown);
            Assert.Equal(button == "Yes", answer);
        }
    }

    [Fact]
    public void DesktopApplicationStartsWithTheAskedScreen()
    {
        Visual().runDesktopApplication("CountingSessions");
        Assert.True(Programs.WaitForProcess("IMDesktop.exe", "CountingSessions"));
    }
}

// Starts the programs from bin/ as their README commands do, once for the whole test run.
static class Programs
{
    public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    public static readonly string Run = Environment.GetEnvironmentVariable("TORTENIA_RUN") ?? Path.Combine(Bin, "../run");
    // the adapter's home (its desktop is where collected logs go)
    public static readonly string Home = Path.Combine(Run, "adapter-home");
    private static readonly List<Process> started = new List<Process>();
    private static Process adapter;

    static Programs()
    {
        EventHandler end = (s, e) => { foreach (Process p in started) try { p.Kill(); } catch (Exception) { } };
        AppDomain.CurrentDomain.DomainUnload += end;
        AppDomain.CurrentDomain.ProcessExit += end;
    }

    public static Process Start(string args, string home = null, string trace = null)
    {
        ProcessStartInfo psi = new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = Bin };
        if (home != null)
            psi.EnvironmentVariables["HOME"] = home;
        Trace(psi, trace);
        Process p = Process.Start(psi);
        lock (started) started.Add(p);
        return p;
    }

    public static void Adapter()
    {
        if (adapter != null)
            return;
        if (Directory.Exists(Home))
            Directory.Delete(Home, true);
        Directory.CreateDirectory(Home);
        adapter = Start("TorteNiaAdapter.exe", Home);
        Thread.Sleep(3000);
    }

    // Mono's trace of the programs the process starts, into the file given (none for null)
    public static void Trace(ProcessStartInfo psi, string file)
    {
        if (file == null)
            return;
        psi.EnvironmentVariables["MONO_LOG_DEST"] = file;
        psi.EnvironmentVariables["MONO_LOG_LEVEL"] = "debug";
        psi.EnvironmentVariables["MONO_LOG_MASK"] = "io-layer-process";
    }

    // the files the process handed to Mono to start (a program, or a document for the desktop), in order, as
    // Mono's trace names them once it has turned the path's backslashes round
    public static List<string> Handed(string trace)
    {
        string text = File.Exists(trace) ? File.ReadAllText(trace) : "";
        return Regex.Matches(text, @"process_create: (?:Exec prog \[|Couldn't find executable )([^\]\n]*)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
    }

    // the event logger as its README command starts it, unless one answers already
    public static void EventLogger()
    {
        Func<bool> answers = () =>
        {
            try { return TorteNiaServices.EventLog().LogMessage("ping", DateTime.Now, 0); }
            catch (Exception) { return false; }
        };
        if (answers())
            return;
        File.Delete(Path.Combine(Run, "TorteNiaEvtSrv.lock"));   // left by a killed run: mono-service won't start beside it
        Start("mono-service.exe -l:" + Path.Combine(Run, "TorteNiaEvtSrv.lock") + " TorteNiaEvtSrv.exe");
        SpinWait.SpinUntil(answers, 30000);
    }

    // a running process whose command line holds the program (and the argument); once seen it is ended, so
    // that the next start of a single-copy program is a first one again
    public static bool WaitForProcess(string exe, string arg)
    {
        string found = null;
        bool seen = SpinWait.SpinUntil(() => (found = Directory.GetDirectories("/proc").FirstOrDefault(d =>
        {
            try
            {
                string[] cmd = File.ReadAllText(Path.Combine(d, "cmdline")).Split('\0');
                return cmd.Any(c => c.EndsWith(exe)) && cmd.Contains(arg);
            }
            catch (Exception) { return false; }
        })) != null, 15000);
        if (seen)
            try { Process.GetProcessById(int.Parse(Path.GetFileName(found))).Kill(); } catch (Exception) { }
        return seen;
    }
}

// The X display the programs draw on: Mono names each window after its control's text, so windows are
// found by that text and clicked or typed into like a user does.
static class X11
{
    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] public static extern IntPtr XDefaultRootWindow(IntPtr d);
    [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint n);
    [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
    [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
    [DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr d, IntPtr w, int[] attrs);
    [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, long mask, IntPtr[] ev);
    [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);
    [DllImport("libX11.so.6")] static extern IntPtr XStringToKeysym(string s);
    [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr d, IntPtr keysym);
    [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr d, IntPtr w, int revert, IntPtr time);
    [DllImport("libX11.so.6")] static extern IntPtr XSetErrorHandler(ErrorHandler handler);
    [DllImport("libX11.so.6")] static extern bool XTranslateCoordinates(IntPtr d, IntPtr src, IntPtr dest, int x, int y, out int dx, out int dy, out IntPtr child);
    delegate int ErrorHandler(IntPtr d, IntPtr error);
    // windows come and go while they are looked at: their errors are ignored, not fatal
    static readonly ErrorHandler ignore = (d, e) => 0;

    // one connection to the display for the whole run
    static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

    static X11()
    {
        XSetErrorHandler(ignore);
    }

    // the viewable top-level windows
    public static List<IntPtr> TopLevels()
    {
        List<IntPtr> list = new List<IntPtr>();
        IntPtr d = display;
        {
            IntPtr root, parent, children;
            uint n;
            int[] a = new int[64];
            XQueryTree(d, XDefaultRootWindow(d), out root, out parent, out children, out n);
            for (int i = 0; i < n; i++)
            {
                IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                XGetWindowAttributes(d, w, a);
                if (a[23] == 2)
                    list.Add(w);
            }
            XFree(children);
        }
        return list;
    }

    public static System.Drawing.Size Size(IntPtr w)
    {
        IntPtr d = display;
        int[] a = new int[64];
        XGetWindowAttributes(d, w, a);
        return new System.Drawing.Size(a[2], a[3]);
    }

    // what the window manager sends when the user closes a window (WM_DELETE_WINDOW)
    public static void Close(IntPtr w)
    {
        IntPtr d = display;
        IntPtr[] ev = new IntPtr[24];
        ev[0] = (IntPtr)33;
        ev[2] = (IntPtr)1;
        ev[3] = d;
        ev[4] = w;
        ev[5] = XInternAtom(d, "WM_PROTOCOLS", false);
        ev[6] = (IntPtr)32;
        ev[7] = XInternAtom(d, "WM_DELETE_WINDOW", false);
        XSendEvent(d, w, false, 0, ev);
        XFlush(d);
    }

    // viewable windows with their names, on the screen or within a window
    public static List<KeyValuePair<string, IntPtr>> Windows(IntPtr within = default(IntPtr))
    {
        List<KeyValuePair<string, IntPtr>> list = new List<KeyValuePair<string, IntPtr>>();
        IntPtr d = display;
        lock (list) Walk(d, within == IntPtr.Zero ? XDefaultRootWindow(d) : within, list);
        return list;
    }

    private static void Walk(IntPtr d, IntPtr w, List<KeyValuePair<string, IntPtr>> list)
    {
        IntPtr root, parent, children, name;
        uint n;
        int[] a = new int[64];
        XGetWindowAttributes(d, w, a);
        if (a[23] != 2 && w != XDefaultRootWindow(d))   // map_state: IsViewable
            return;
        if (XFetchName(d, w, out name) != 0 && name != IntPtr.Zero)
        {
            list.Add(new KeyValuePair<string, IntPtr>(Marshal.PtrToStringAnsi(name), w));
            XFree(name);
        }
        if (XQueryTree(d, w, out root, out parent, out children, out n) == 0)
            return;
        for (int i = 0; i < n; i++)
            Walk(d, Marshal.ReadIntPtr(children, i * IntPtr.Size), list);
        if (children != IntPtr.Zero)
            XFree(children);
    }

    // the first viewable window with one of the names, or zero after 15 s
    public static IntPtr Find(params string[] names)
    {
        IntPtr w = IntPtr.Zero;
        SpinWait.SpinUntil(() => (w = Windows().FirstOrDefault(p => names.Contains(p.Key)).Value) != IntPtr.Zero, 15000);
        return w;
    }

    public static IntPtr FindIn(IntPtr within, string name)
    {
        IntPtr w = IntPtr.Zero;
        SpinWait.SpinUntil(() => (w = Windows(within).FirstOrDefault(p => p.Key == name).Value) != IntPtr.Zero, 15000);
        return w;
    }

    public static bool Gone(string name)
    {
        return SpinWait.SpinUntil(() => !Windows().Any(p => p.Key == name), 15000);
    }

    // Mono takes input on a control's client window, the first child of the named one
    private static IntPtr Client(IntPtr d, IntPtr w)
    {
        IntPtr root, parent, children;
        uint n;
        if (XQueryTree(d, w, out root, out parent, out children, out n) != 0 && n > 0)
        {
            w = Marshal.ReadIntPtr(children);
            XFree(children);
        }
        return w;
    }

    // a click of the button (1 left, 3 right) at x, y of the window, or in its middle
    public static void Click(IntPtr w, int button = 1, int x = -1, int y = -1)
    {
        Assert.NotEqual(IntPtr.Zero, w);
        IntPtr d = display;
        {
            w = Client(d, w);
            int[] a = new int[64];
            XGetWindowAttributes(d, w, a);
            long at = (x < 0 ? a[2] / 2 : x) | (long)(y < 0 ? a[3] / 2 : y) << 32;
            Send(d, w, 6, 64, at, 0, 0);                     // MotionNotify (menus act on the item under the mouse)
            Send(d, w, 4, 4, at, 0, button);                 // ButtonPress
            Send(d, w, 5, 8, at, 0x80 << button, button);    // ButtonRelease
            XFlush(d);
        }
        Thread.Sleep(300);
    }

    // a click where the window shows on the screen: it reaches the window on top at that point, as the pointer's does
    public static void ClickOver(IntPtr w)
    {
        Assert.NotEqual(IntPtr.Zero, w);
        IntPtr d = display, root = XDefaultRootWindow(d), child, at = root;
        int[] a = new int[64];
        int rx, ry, x = 0, y = 0;
        XGetWindowAttributes(d, w, a);
        XTranslateCoordinates(d, w, root, a[2] / 2, a[3] / 2, out rx, out ry, out child);
        while (XTranslateCoordinates(d, root, at, rx, ry, out x, out y, out child) && child != IntPtr.Zero)
            at = child;
        long xy = x | (long)y << 32;
        Send(d, at, 4, 4, xy, 0, 1);
        Send(d, at, 5, 8, xy, 0x100, 1);
        XFlush(d);
        Thread.Sleep(300);
    }

    // key presses: one key symbol name each ("Return", "a", "slash", ...)
    public static void Keys(IntPtr w, params string[] keys)
    {
        IntPtr d = display;
        {
            // the keyboard goes to the window the user focused: the top-level window holding w
            IntPtr top = w, root, parent, children;
            uint n;
            while (XQueryTree(d, top, out root, out parent, out children, out n) != 0 && parent != root)
            {
                if (children != IntPtr.Zero)
                    XFree(children);
                top = parent;
            }
            XSetInputFocus(d, top, 2, IntPtr.Zero);
            w = Client(d, w);
            foreach (string k in keys)
            {
                Send(d, w, 2, 1, 0, 0, XKeysymToKeycode(d, XStringToKeysym(k)));   // KeyPress
                Send(d, w, 3, 2, 0, 0, XKeysymToKeycode(d, XStringToKeysym(k)));   // KeyRelease
            }
            XFlush(d);
        }
        Thread.Sleep(300);
    }

    public static void Type(IntPtr w, string text)
    {
        Keys(w, text.Select(c => c == '/' ? "slash" : c == '.' ? "period" : c == '-' ? "minus" : c.ToString()).ToArray());
    }

    // an XButtonEvent / XKeyEvent (64-bit layout) sent to the window
    private static void Send(IntPtr d, IntPtr w, int type, long mask, long xy, int state, int code)
    {
        IntPtr[] ev = new IntPtr[24];
        ev[0] = (IntPtr)type;
        ev[2] = (IntPtr)1;
        ev[3] = d;
        ev[4] = w;
        ev[5] = XDefaultRootWindow(d);
        ev[8] = (IntPtr)xy;
        ev[10] = (IntPtr)((uint)state | (long)code << 32);
        ev[11] = (IntPtr)1;
        XSendEvent(d, w, false, mask, ev);
    }
}
