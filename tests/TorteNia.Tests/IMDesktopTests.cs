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

    // w_device_manager's save and load: the devices Rule_Devices registered (registry ...\TorteNia\rules) come back
    // as id, name pairs in the order saved; an empty id ends the list.
    [Fact]
    public void DeviceManagerSavesAndListsTheRegisteredDevicesInOrder()
    {
        Galbevex.DeviceManager.CDeviceManager manager = new Galbevex.DeviceManager.CDeviceManager();
        System.Collections.ArrayList before = manager.GetDevicesFullInfo();
        try
        {
            Assert.True(manager.SaveDevices(new System.Collections.ArrayList { "D2", "Second", "D1", "First", "", "Dropped", "D3", "After" }));
            Assert.Equal(new object[] { "D2", "Second", "D1", "First" }, manager.GetDevicesFullInfo().ToArray());
        }
        finally
        {
            manager.SaveDevices(before);
        }
    }
}
