using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The COM request handler (001) as the accounting host's stand-in (QBHost.exe in bin/) creates it by its
// CLSID and calls inform(): after the sync service's start has subscribed it (the installer's "Initialize").
[Collection("TorteNia services")]
public class ComHandlerTests
{
    private readonly TorteNiaServices services;

    public ComHandlerTests(TorteNiaServices services)
    {
        this.services = services;
        // A company close is delivered (exit code 0) once the handler is subscribed.
        WaitFor(() => TorteNiaServices.Host("close") == 0);
    }

    // The process whose command line runs IMDesktop.exe with the given screen, or 0.
    private static int IMDesktop(string screen)
    {
        foreach (string dir in Directory.GetDirectories("/proc"))
            try
            {
                string[] args = File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0');
                if (Array.Exists(args, a => a.EndsWith("/IMDesktop.exe")) && Array.IndexOf(args, screen) >= 0)
                    return int.Parse(Path.GetFileName(dir));
            }
            catch (Exception) { }
        return 0;
    }

    private static int WaitFor(Func<bool> done)
    {
        int i = 0;
        for (; i < 60 && !done(); i++)
            Thread.Sleep(500);
        return i;
    }

    [Fact]
    public void TheServiceStartSubscribesTheHandlerToCompanyEvents()
    {
        Assert.Equal(0, TorteNiaServices.Host("open"));
        Assert.Equal(0, TorteNiaServices.Host("close"));
    }

    // Handheld Help (the 18th menu item) hands the desktop a page beside the programs, as Mono's trace names it.
    [Fact]
    public void HandheldHelpHandsOnItsPage()
    {
        string trace = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".trace");
        Assert.Equal(0, TorteNiaServices.Host("menu " + new string('T', 18), trace));

        string page = Programs.Handed(trace).Last();
        Assert.True(File.Exists(page), page);
        Assert.EndsWith("/Documentation/handheld_setup/handheld_setup.htm", page);
    }

    [Fact]
    public void MenuPickStartsIMDesktopWithTheTaggedScreenAndCompanyCloseEndsIt()
    {
        // The tag's length selects the screen: one character is the barcode list.
        Assert.Equal(0, TorteNiaServices.Host("menu T"));
        WaitFor(() => IMDesktop("Barcodes") != 0);
        Assert.NotEqual(0, IMDesktop("Barcodes"));

        Assert.Equal(0, TorteNiaServices.Host("close"));
        WaitFor(() => IMDesktop("Barcodes") == 0);
        Assert.Equal(0, IMDesktop("Barcodes"));
    }

    [Fact]
    public void OpenOfAnotherCompanyFileIsForwardedToTheServiceWhichWarns()
    {
        string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".qbw");
        Assert.Equal(0, TorteNiaServices.Host("open " + other));

        Assert.StartsWith("2 Opened company file: " + other + " is not configured to be used with the TorteNia system.",
            services.Log.WaitFor(other));
        // The configured file is open again.
        Assert.Equal(0, TorteNiaServices.Host("open"));
    }
}
