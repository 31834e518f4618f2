using System;
using System.Diagnostics;
using Xunit;

// IMDesktop as its README command starts it (bin/IMDesktop.exe <command>, as the COM handler, the monitor,
// the service and the adapter start it): the command's window opens on the X display, one copy runs, and
// the application ends with its window.
public class IMDesktopTests
{
    [Fact]
    public void CommandOpensItsWindowAndASecondStartHandsItsCommandToTheRunningCopy()
    {
        Process first = Programs.Start("IMDesktop.exe QOHViewer");
        try
        {
            Assert.NotEqual(IntPtr.Zero, X11.Find("QOH Viewer"));
            Process second = Programs.Start("IMDesktop.exe Settings");
            Assert.True(second.WaitForExit(15000));
            Assert.Equal(0, second.ExitCode);
            Assert.NotEqual(IntPtr.Zero, X11.Find("Settings"));
            Assert.False(first.HasExited);
        }
        finally
        {
            first.Kill();
            first.WaitForExit();
        }
    }

    [Fact]
    public void ClosingTheCommandsWindowEndsTheApplication()
    {
        Process desktop = Programs.Start("IMDesktop.exe CustomizeReports");
        IntPtr window = X11.Find("Customize Reports");
        Assert.NotEqual(IntPtr.Zero, window);
        X11.Click(X11.FindIn(window, "Close"));
        Assert.True(desktop.WaitForExit(15000));
        Assert.True(X11.Gone("Customize Reports"));
    }
}
