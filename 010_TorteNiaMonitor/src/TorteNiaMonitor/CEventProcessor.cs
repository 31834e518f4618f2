/*
 * Watches two Windows services from background threads and mirrors their state into a log viewer
 * window, and also runs the license installation flow. init creates the single instance. Its
 * constructor registers an IPC channel and a singleton CEventHandler endpoint, and init then
 * starts one thread that obtains the event-log proxy and two endless monitor loops, one per
 * service. Each loop blocks in WaitForStatus and uses two short-lived checker threads plus a
 * semaphore to learn when a start has settled. All threads share remotingSrv, the two
 * ServiceController fields and the alive flags, and every UI update is marshalled onto logWnd's
 * thread through Invoke. stopProcessing must be called at shutdown to abort the monitor loops
 * before the window closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Galbevex;
using EventLogger;
using Galbevex.IPC;
using System.ServiceProcess;
using System.Security.Principal;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Collections;
using Galbevex.Licensing;
using Galbevex.DeviceManager;
using System.IO;
  using Galbevex.Visual;

namespace TorteNiaMonitor
{
  /// <summary>
  /// Only one instance exists, held in the static field and reached through getInstance or init.
  /// The private constructor prevents any other from being created.
  /// </summary>
  public class CEventProcessor : IDisposable
  {
    /// <summary>
    /// Win32 INI reader used by switchMlServices. It copies the value, or lpDefault when the key is
    /// absent, into lpReturnedString and returns the number of characters copied.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName,
      string lpDefault, System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);

    /// <summary>
    /// The first caller also starts the monitor threads, because init runs before the instance is
    /// returned.
    /// </summary>
    public static CEventProcessor getInstance()
    {
      init();
      return instance;
    }

    public static void init()
    {
      // Threads are started only on the first call; later calls return at once. The threads are
      // foreground threads, so they keep the process alive until stopProcessing aborts the
      // monitors.
      if (instance == null)
      {
        instance = new CEventProcessor();
        instance.monitorPort = 20609;
        // The connector runs on its own thread, so init returns without waiting for the event-log
        // service to answer.
        new Thread(new ParameterizedThreadStart(
          instance.connectToEventLogger)).Start(10609);
        instance.qbServMonitorThread = new Thread(instance.checkQBService);
        instance.qbServMonitorThread.Start();
        instance.mlServMonitorThread = new Thread(instance.checkMLService);
        instance.mlServMonitorThread.Start();
      }
    }

    /// <summary>
    /// Sends the main service's name with MessageType.Start or MessageType.Stop through
    /// remotingSrv; the ServiceController itself is only read here. A request that matches the
    /// current or pending state sends nothing, and targets other than Running and Stopped are
    /// ignored. The result is false only when an exception was reported, such as the service not
    /// being installed or the event logger being unreachable.
    /// </summary>
    public bool setMainServiceState(ServiceControllerStatus st)
    {
      bool bRet = true;
      Exception ex = null;

      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;

      if (svsMainService == null)
        svsMainService = new ServiceController("TorteNia QuickBooks synchronization");

      try
      {
        // ServiceController caches Status until Refresh is called. Without this, the checks below
        // would use whatever value was read last.
        svsMainService.Refresh();
        if (st == ServiceControllerStatus.Running)
        {
          if (svsMainService.Status != ServiceControllerStatus.Running
            && svsMainService.Status != ServiceControllerStatus.StartPending)
          {
            DateTime dt = DateTime.Now;
            remotingSrv.LogMessage("TorteNia QuickBooks synchronization", dt, (int)MessageType.Start);
            // The button stays on Disable while the change is pending. checkQBService sets new
            // text when it sees the service reach its next state.
            setQbServiceControlText("Disable");
          }
        }
        else if (st == ServiceControllerStatus.Stopped
          && svsMainService.Status != ServiceControllerStatus.Stopped
          && svsMainService.Status != ServiceControllerStatus.StopPending)
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage("TorteNia QuickBooks synchronization", dt, (int)MessageType.Stop);
          setQbServiceControlText("Disable");
        }
      }
      catch (Exception e)
      {
        ex = e;
        ExceptionReporter.ReportException(ex);
        bRet = false;
      }
      return bRet;
    }

    /// <summary>
    /// Same flow as setMainServiceState, for the handheld service. The name sent in the message
    /// follows isMlLogging, while an existing mlServerService controller is reused as it is.
    /// </summary>
    public bool setMLServerState(ServiceControllerStatus st)
    {
      string service = null;
      bool bRet = true;
      Exception ex = null;

      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;
      // isMlLogging is set by switchMlServices on the handheld monitor thread, so the name matches
      // the variant that thread chose.
      if (isMlLogging)
        service = "TorteNia handheld sync with log";
      else
        service = "TorteNia handheld synchronization";
      if (mlServerService == null)
        mlServerService = new ServiceController(service);

      try
      {
        mlServerService.Refresh();
        if (st == ServiceControllerStatus.Running)
        {
          if (mlServerService.Status != ServiceControllerStatus.Running
            && mlServerService.Status != ServiceControllerStatus.StartPending)
          {
            DateTime dt = DateTime.Now;
            remotingSrv.LogMessage(service, dt, (int)MessageType.Start);
            setMlServiceControlText("Disable");
          }
        }
        else if (st == ServiceControllerStatus.Stopped
          && mlServerService.Status != ServiceControllerStatus.Stopped
          && mlServerService.Status != ServiceControllerStatus.StopPending)
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage(service, dt, (int)MessageType.Stop);
          setMlServiceControlText("Disable");
        }
      }
      catch (Exception e)
      {
        ex = e;
        ExceptionReporter.ReportException(ex);
        bRet = false;
      }
      return bRet;
    }

    /// <summary>
    /// Can be called from any thread. The text reaches the viewer on its own thread through a
    /// blocking Invoke.
    /// </summary>
    public void showMessage(string message)
    {
      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;

      // do not show the same messages one after another
      if (prevMessage == message)
        return;

      // logWnd is assigned in the constructor and is expected to be non-null. The as-cast skips
      // the call if it is not a CSystemLogViewer.
      if (!logWnd.IsDisposed
        && wnd != null)
      {
        if (logWnd.InvokeRequired)
        {
          ShowMessage sm = new ShowMessage(wnd.showMessage);
          object[] param = new object[1];

          param[0] = message;
          wnd.Invoke(sm, param);
        }
        else
          wnd.showMessage(message);
        // Updated only when the text was actually shown. For example, "A","A","B","A" shows A, B,
        // A.
        prevMessage = message;
      }
    }

    /// <summary>
    /// Forwards the state text and the isForced flag to the viewer on its thread. The monitors call
    /// this with "Offline" whenever either service stops, and with "Online" only when both services
    /// are alive.
    /// </summary>
    public void setState(string state, bool isForced)
    {
      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;
      if (!logWnd.IsDisposed
        && wnd != null)
      {
        if (logWnd.InvokeRequired)
        {
          SetState ss = new SetState(wnd.setState);
          object[] param = new object[2];

          param[0] = state;
          param[1] = isForced;
          wnd.Invoke(ss, param);
        }
        else
          wnd.setState(state, isForced);
      }
    }

    /// <summary>
    /// Interactive flow on the UI thread. It checks the installed functionality code and that the
    /// current license agrees with it, then lets the user pick files until one validates or the
    /// dialog is cancelled. Only then does it record the path and code in HKLM, clear the rules
    /// values and notify the main process. Every early return shows a message box and leaves the
    /// registry unchanged.
    /// </summary>
    public void setLicense()
    {
      RegistryKey rk = null;
      OpenFileDialog ofd = null;
      string functionality = null;
      string newFunctionality = null;
      string keyPath = null;
      string description = null;
      string licenseInfo = null;
      short parResult = (short)Galbevex.Licensing.Errors.MODIFIED_FILE;
      CLicense license = null;

      try
      {
        // A missing key leaves keyPath null, and the dialog later starts in the Documents folder
        // instead.
        rk = Registry.LocalMachine.OpenSubKey(@"Software\Galbevex Group\TorteNia\license");
        if (rk != null)
        {
          keyPath = rk.GetValue("Path") as string;
          rk.Close();
        }

        rk = Registry.LocalMachine.OpenSubKey(
          @"Software\Microsoft\Windows\CurrentVersion\Uninstall\TorteNia");
        if (rk != null)
        {
          // If the value is missing, Trim throws on null. The empty catch swallows that,
          // functionality stays null, and the check below rejects it.
          functionality = rk.GetValue("Functionality") as string;
          functionality = functionality.Trim().ToUpper();
          rk.Close();
        }
      }
      catch (Exception)
      {
      }

      // Only these three codes are accepted. Null or any other value ends the flow before any
      // license file is opened.
      if ((functionality != "INV")
        && (functionality != "SAL")
        && (functionality != "VER"))
      {
        MessageBox.Show("The installation functionality is incorrect.",
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        return;
      }

      try
      {
        license = new CLicense();
        parResult = license.openLicenseFile();
        // FILE_NOT_FOUND keeps the installed code unless GetEvaluationDays returns 0. In that case
        // newFunctionality becomes null, and the suitability check below lets the flow continue.
        switch (parResult)
        {
          case (short)Galbevex.Licensing.Errors.FILE_NOT_FOUND:
            newFunctionality = functionality;

            int evalDays = CDeviceManager.GetEvaluationDays();

            if (evalDays == 0)
              newFunctionality = null;
            break;

          // license is valid
          case (short)Galbevex.Licensing.Errors.SUCCESSFUL:
            // A valid license supplies its own code. For example, a license saying "INV" on an
            // install marked "SAL" makes the check below refuse the change.
            newFunctionality = license.getParam("Functionality").Trim().ToUpper();
            break;

          default:
            newFunctionality = functionality;
            break;
        }
        license.closeLicenseFile();
      }
      catch (Exception ex)
      {
        ExceptionReporter.ReportException(ex);
      }

      // An empty newFunctionality passes this check: no license and no evaluation days, or an
      // exception before assignment. Only a known code that differs from the installed one stops
      // the flow.
      if (! string.IsNullOrEmpty(newFunctionality) && functionality != newFunctionality)
      {
        MessageBox.Show("The current license is not suitable for the current installation.",
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        return;
      }
      
      if (string.IsNullOrEmpty(keyPath))
      {
        // Used only to seed the dialog's starting directory.
        keyPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
          + "/license.dat";
      }

      ofd = new OpenFileDialog();
      ofd.InitialDirectory = Path.GetDirectoryName(keyPath);
      ofd.Filter = "License Files (*.dat;*.lic)|*.dat;*.lic|All files (*.*)|*.*";
      ofd.Multiselect = false;
      ofd.RestoreDirectory = true;
      ofd.ShowReadOnly = false;
      ofd.Title = "Please select the TorteNia license file";
      ofd.CheckFileExists = true;

      // Loops until a file passes validation; Cancel returns with nothing changed. Each rejected
      // file shows its message, and the dialog then reopens in that file's directory.
      while (true)
      {
        if (ofd.ShowDialog() != DialogResult.OK)
          return;

        // Reset on every attempt so the previous file's outcome cannot carry over.
        parResult = (short)Galbevex.Licensing.Errors.MODIFIED_FILE;
        bool fResult = false;
        string message = "License file is invalid or corrupted.";

        // CheckFileExists already rejects missing names in the dialog. This reopens the dialog
        // silently if the file has vanished since then.
        if (! File.Exists(ofd.FileName))
          continue;

        // save the default directory not to search it afterwards
        ofd.InitialDirectory = Path.GetDirectoryName(ofd.FileName);

        try
        {
          license = new CLicense();
          parResult = license.openLicenseFile(ofd.FileName);

          if (parResult != (short)Galbevex.Licensing.Errors.SUCCESSFUL)
          {
            fResult = false;
          }
          else
          {
            // LicenceType "P" is accepted as soon as the file opens successfully. "T" is accepted
            // only between StartDate and ExpirationDate, and any other value is rejected with the
            // generic message.
            string licenseType = license.getParam("LicenceType").Trim();

            if (licenseType == "P")
              fResult = true;
            else if (licenseType == "T")
            {
              DateTime now = DateTime.Now;
              // Dates are stored as the decimal text of a DateTime.ToBinary value and decoded with
              // FromBinary. Non-numeric text makes Convert.ToInt64 throw FormatException; the
              // catch below reports it and fResult stays false.
              DateTime startDate = DateTime.FromBinary(
                Convert.ToInt64(license.getParam("StartDate")));

              // The expired text is set only inside this branch. So a start date still in the
              // future keeps the "invalid or corrupted" message, while a start last month with
              // expiry yesterday gives "expired".
              if (startDate < now)
              {
                if (licenseType == "T")
                {
                  DateTime finishDate = DateTime.Now;

                  if (DateTime.FromBinary(Convert.ToInt64(
                    license.getParam("ExpirationDate"))) > finishDate)
                  {
                    fResult = true;
                  }
                }

                if (!fResult)
                  message = "License is expired. Please choose another license file.";
              }
            }

            // licenseInfo is built only for an accepted file. It becomes the text of the final
            // information box.
            if (fResult)
            {
              description = license.getParam("Functionality").Trim().ToUpper();
              licenseInfo = "This product is licensed to "
                + license.getParam("Customer").Trim()
                + "\r\nNumber of devices: "
                + license.getParam("DevNum").Trim();

              DateTime dt = DateTime.FromBinary(
                Convert.ToInt64(license.getParam("StartDate").Trim()));

              if (licenseType == "P")
                licenseInfo += "\r\nLicense type: Permanent" + "\r\nStart date: "
                  + dt.ToString("MMM dd, yyyy");
              else
              {
                licenseInfo += "\r\nLicense type: Temporary" + "\r\nStart date: "
                  + dt.ToString("MMM dd, yyyy");
                dt = DateTime.FromBinary(
                  Convert.ToInt64(license.getParam("ExpirationDate").Trim()));
                licenseInfo += "\r\nExpiration date: "
                  + dt.ToString("MMM dd, yyyy");
              }
              // Any code other than INV or VER is shown as Sales.
              licenseInfo += "\r\nAllowed functionality: "
                + ((description == "INV") ? "Inventory" : ((description == "VER") ? "Verification" : "Sales"));
            }
          }
          license.closeLicenseFile();
        }
        catch (Exception ex)
        {
          ExceptionReporter.ReportException(ex);
        }

        if (fResult)
        {
          break;
        }

        MessageBox.Show(message,
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
      }

      // Compares the code the previous state allowed with the new license's code. A null
      // newFunctionality always differs from the non-null description, so this warning always
      // appears in that case.
      if (newFunctionality != description)
      {
        MessageBox.Show("Permissions in new license differ from current permissions. "
          + "TorteNia system settings should be defined. ",
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
      }

      try
      {
        // Writing under LocalMachine needs write access to that hive. Without it, CreateSubKey
        // throws and the outer catch shows the Administrator message. The path is written first
        // and is the only registry step whose failure reaches that catch.
        rk = Registry.LocalMachine.CreateSubKey(
          @"Software\Galbevex Group\TorteNia\license");
        rk.SetValue("Path", ofd.FileName, RegistryValueKind.String);
        rk.Close();

        try
        {
          // Deletes every value under the rules key, matching the warning that settings must be
          // defined again. Failures in this block and in the functionality update are swallowed,
          // and the flow continues.
          rk = Registry.LocalMachine.OpenSubKey(
            @"Software\Galbevex Group\TorteNia\rules", true);
          if (rk != null)
          {
            foreach (string val in rk.GetValueNames())
              rk.DeleteValue(val, false);
            
            rk.Close();
          }
          rk = Registry.LocalMachine.OpenSubKey(
            @"Software\Microsoft\Windows\CurrentVersion\Uninstall\TorteNia", true);
          if (rk != null)
          {
            rk.DeleteValue("Functionality", false);
            rk.SetValue("Functionality", description, RegistryValueKind.String);
            rk.Close();
          }
        }
        catch (Exception)
        {
        }

        bool logToEvent = true;

        // Activator.GetObject returns a proxy without contacting the server, so an absent main
        // process first shows up at sendRequest as a SocketException or RemotingException. Either
        // leaves logToEvent true, and the event log records the change instead.
        try
        {
          // send a request to the writer
          TorteNiaRemotingInterface trigSrv = Activator.GetObject(
            typeof(TorteNiaRemotingInterface),
            "ipc://TorteNiaMain/TorteNia") as TorteNiaRemotingInterface;
          trigSrv.sendRequest("License");
          logToEvent = false;
        }
        catch (SocketException)
        {
        }
        catch (RemotingException)
        {
        }
        catch (Exception ex)
        {
          ExceptionReporter.ReportException(ex);
        }

        if (logToEvent)
        {
          try
          {
            DateTime dt = DateTime.Now;
            // If the event-log service is also unreachable, the text goes to the log window.
            remotingSrv.LogMessage("New license has been applied successfully.",
              dt, (int)MessageType.SoftwareEvent);
          }
          catch (Exception)
          {
            showMessage("I. New license has been applied successfully.");
          }
        }
        MessageBox.Show(licenseInfo,
          "License Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        MessageBox.Show("If you use QuickBooks 2011, it is required to reboot your PC after applying a new license.",
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
      }
      catch (Exception ex)
      {
        ExceptionReporter.ReportException(ex);
        MessageBox.Show("Failed to set the license. Please make sure you have the Administrator rights.",
          "TorteNia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Asks the adapter process's visual component to show its collect-logs screen. The proxy does
    /// not connect until the call, so the null check only covers a failed cast.
    /// </summary>
    public void collectLogs(bool isFirstDownload)
    {
        CVisualComponents retVal = null;
        retVal = null;

        retVal = Activator.GetObject(typeof(CVisualComponents),
            "ipc://TorteNiaAdapter/TorteNiaVisual") as CVisualComponents;

        if (retVal != null)
        retVal.showCollectLogs();
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Dispose(bool) holds nothing to release, so this only suppresses finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Must run at shutdown. The monitor threads block with no time limit in WaitForStatus and are
    /// foreground threads, so they are aborted and joined before the window closes. Each step has
    /// its own empty catch, so one failure does not skip the rest.
    /// </summary>
    public void stopProcessing()
    {
      CSystemLogViewer wnd = null;


      try
      {
        // Abort raises ThreadAbortException in checkMLService. Its handler calls ResetAbort so the
        // thread returns normally, and Join waits for that.
        mlServMonitorThread.Abort();
        mlServMonitorThread.Join();
      }
      catch (Exception)
      {
      }


      try
      {
        qbServMonitorThread.Abort();
        qbServMonitorThread.Join();
      }
      catch (Exception)
      {
      }

      try
      {
        wnd = logWnd as CSystemLogViewer;
        // Closes the viewer through Invoke when called off its thread, like the other UI helpers.
        if (!logWnd.IsDisposed
          && wnd != null)
        {
          if (logWnd.InvokeRequired)
          {
            CloseWnd cw = new CloseWnd(wnd.closeWnd);
            wnd.Invoke(cw);
          }
          else
            wnd.closeWnd();
        }
      }
      catch (Exception)
      {
      }
    }

    public int MonitorPort
    {
      get { return monitorPort; }
      set { monitorPort = value; }
    }

    /// <summary>
    /// Sets every field, then exposes this process over IPC. Any failure other than a repeated
    /// channel registration is reported, shown in a message box and ends the application.
    /// </summary>
    private CEventProcessor()
    {
      logWnd = new CSystemLogViewer();
      isMlLogging = false;
      cookie = 0;
      monitorThread = null;
      qbServMonitorThread = null;
      mlServMonitorThread = null;
      remotingSrv = null;
      isSVSServiceAlive = false;
      isMLServiceAlive = false;
      monitorPort = 20609;
      svsMainService = null;
      mlServerService = null;
      // Both semaphores start at 0 with a maximum of 1. A monitor blocks on WaitOne until one of
      // its checker threads releases, and a second release while the count is already 1 throws
      // SemaphoreFullException, which checkServiceForStatus catches.
      qbServiceCheckSemaphore = new Semaphore(0, 1);
      mlServiceCheckSemaphore = new Semaphore(0, 1);

      IDictionary properties = null;
      Exception ex = null;

      try
      {
        properties = new Hashtable();
        properties["secure"] = "false";
        // The port name includes the user name, so each user gets a separate channel. The same
        // name appears in the URL that connectToEventLogger sends.
        properties["portName"] = "TorteNia" + Environment.UserName + "SystemMonitor";
        properties["exclusiveAddressUse"] = "true";
        // authorizedGroup takes an account name, so the Everyone SID is translated to its local
        // name, which differs between Windows languages.
        properties["authorizedGroup"] = (new SecurityIdentifier(
          WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount))
            as NTAccount).Value;

        try
        {
          // Registering a channel that is already registered throws. The empty catch lets the rest
          // of the setup go on in that case.
          ChannelServices.RegisterChannel(new IpcChannel(properties, null, null), false);
        }
        catch (Exception)
        {
        }

        // Clients reach one shared CEventHandler object at this URI under the port name above;
        // Singleton mode serves all calls with that one object.
        RemotingConfiguration.RegisterWellKnownServiceType(
            typeof(CEventHandler), "TorteNia", WellKnownObjectMode.Singleton);

        svsMainService = new ServiceController("TorteNia QuickBooks synchronization");
        // The handheld controller starts on the plain variant; switchMlServices may replace it
        // with the logging one.
        mlServerService = new ServiceController("TorteNia handheld synchronization");
      }
      catch (Exception e)
      {
        ex = e;
        ExceptionReporter.ReportException(ex);
        MessageBox.Show(ex.Message, "Error");
        Application.Exit();
      }
    }

    /// <summary>
    /// Gets the event-log proxy and makes a first call that sends this monitor's own IPC URL, built
    /// from the per-user port name the constructor registers. The proxy does not connect until that
    /// call, so the call is what tests the link. On failure the proxy is recreated and the call
    /// retried once, and a second failure is reported, shown and written to the log window.
    /// </summary>
    private void connectToEventLogger(object obj)
    {
      Exception ex = null;
      DateTime dt, dt1;
      int evSrvPort = Convert.ToInt32(obj);
      CSystemLogViewer wnd = null;

      object obj1 = null;

      wnd = logWnd as CSystemLogViewer;

      try
      {
        if (remotingSrv == null)
          remotingSrv = Activator.GetObject(
            typeof(IEvtLogInterface),
            "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
        try
        {
          dt1 = DateTime.Now;
          remotingSrv.LogMessage("ipc://TorteNia" + Environment.UserName + "SystemMonitor/TorteNia",
            dt1, (int)MessageType.ServiceError);
        }
        catch (Exception)
        {
          remotingSrv = Activator.GetObject(
            typeof(IEvtLogInterface),
            "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
          dt = DateTime.Now;
          remotingSrv.LogMessage("ipc://TorteNia" + Environment.UserName + "SystemMonitor/TorteNia",
            dt, (int)MessageType.ServiceError);
        }
      }
      catch (Exception e)
      {
        ex = e;
        ExceptionReporter.ReportException(ex);
        MessageBox.Show(ex.Message);
        DateTime now = DateTime.Now;
        showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
          + ": Didn't connect to TorteNia Event Logger Service. Please restart the TorteNia System Monitor.");
      }
    }
    // ============== Check QuickBooks server state =========================

    private void checkQBService()
    {
      // Endless loop on qbServMonitorThread; each pass refreshes the status and blocks in a wait
      // chosen by state. Stopped waits for a start, StartPending waits up to two minutes for the
      // start to settle, and Running waits for a stop. isSVSServiceAlive, the state text and the
      // button text change at each transition.
      object[] arr = null;
      object[] arr1 = null;
      Exception ex = null;
      Thread thr = null;
      Thread thrStop = null;

      if (svsMainService == null)
        return;

      try
      {
        // ParameterizedThreadStart passes a single object, so the checker threads get the
        // controller and semaphore packed into one array.
        arr = new object[]{svsMainService, qbServiceCheckSemaphore};
        arr1 = arr;
        while (true)
        {
          svsMainService.Refresh();
          ServiceControllerStatus status = svsMainService.Status;
          try
          {
            if (svsMainService != null)
            {
              switch (status)
              {
                case ServiceControllerStatus.Stopped:
                  {
                    isSVSServiceAlive = false;
                    setState("Offline", false);
                    isAlreadyConfirmSupport = false;
                    setQbServiceControlText("Start QuickBooks connection");
                    // Without a timeout this blocks until the service begins to start; only an
                    // Abort from stopProcessing ends it early.
                    svsMainService.WaitForStatus(ServiceControllerStatus.StartPending);
                    setQbServiceControlText("Disable");
                  }
                  // C# forbids implicit fall-through, so goto case carries a new start into the
                  // StartPending handling.
                  goto case ServiceControllerStatus.StartPending;
                case ServiceControllerStatus.StartPending:
                  {
                    // Two checker threads race, waiting up to two minutes each for Running and for
                    // Stopped. Whichever finishes first releases the semaphore, and both are then
                    // aborted. Example: a start that fails after 10 seconds reaches Stopped, the
                    // stop checker releases at 10 s, and the check below logs the failure.
                    thr = new Thread(new ParameterizedThreadStart(checkServiceForRun));
                    thr.Start(arr1);
                    thrStop = new Thread(new ParameterizedThreadStart(checkServiceForStop));
                    thrStop.Start(arr1);
                    qbServiceCheckSemaphore.WaitOne(-1, false);
                    try
                    {
                      thr.Abort();
                      thrStop.Abort();
                    }
                    catch (Exception)
                    {
                    }
                    // Re-reads the status after the wait; anything other than Running counts as a
                    // failed start.
                    svsMainService.Refresh();
                    if (svsMainService.Status != ServiceControllerStatus.Running)
                    {
                      try
                      {
                        DateTime dt = DateTime.Now;
                        remotingSrv.LogMessage("QuickBooks synchronization service is failed to start.",
                          dt, (int)MessageType.Failure);
                      }
                      catch (Exception)
                      {
                        DateTime now = DateTime.Now;
                        showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
                          + ": QuickBooks synchronization service is failed to start.");
                      }
                      setQbServiceControlText("Start QuickBooks connection");
                      // break leaves only the switch. The while loop then re-reads the status and
                      // handles whatever state the service is in.
                      break;
                    }
                  }
                  goto case ServiceControllerStatus.Running;
                case ServiceControllerStatus.Running:
                  {
                    isSVSServiceAlive = true;
                    // Online is shown only when the handheld monitor has also marked its service
                    // alive; otherwise the state text is left unchanged.
                    if (isMLServiceAlive)
                      setState("Online", false);
                    setQbServiceControlText("Stop QuickBooks connection");
                    // Blocks until the service stops; the next pass then sees Stopped and shows
                    // Offline.
                    svsMainService.WaitForStatus(ServiceControllerStatus.Stopped);
                  }
                  break;
                // StopPending, Paused and other states do nothing here, and the loop re-reads the
                // status at once.
                default:
                  break;
              }
            }
            else
              break;
          }
          catch (ThreadInterruptedException)
          {
          }
        }
      }
      catch (ThreadAbortException )
      {
        Thread chk = Thread.CurrentThread;
        // ResetAbort cancels the automatic rethrow at the end of the catch, so the thread ends by
        // returning from this method.
        Thread.ResetAbort();
      }
      catch (InvalidOperationException ex1)
      {
        // no QuickBooks synchronization service is installed
        setQbServiceControlText("Disable");
        // ServiceController.Status throws InvalidOperationException for a service that does not
        // exist. That ends this monitor thread after one log attempt.
        try
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage("QuickBooks synchronization service is not installed!", dt, (int)MessageType.Failure);
        }
        catch (Exception ex2)
        {
          ex = ex2;
          ExceptionReporter.ReportException(ex);
          DateTime now = DateTime.Now;
          showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
            + ": QuickBooks synchronization service is not installed!");
        }
      }
      catch (Exception e)
      {
        // Any other error is reported, and the thread ends with the service no longer watched.
        ex = e;
        ExceptionReporter.ReportException(ex);
      }
    }

  // ============ Check handheld server state =============================

    private void checkMLService()
    {
      // Same loop as checkQBService, for the handheld service. First, switchMlServices picks the
      // plain or the logging variant. SoftwareEvent messages are logged after a successful start
      // and after each stop. There is no default case, so unlisted states make the loop re-read at
      // once.
      object[] arr = null;
      object[] arr1 = null;
      Exception ex = null;
      Thread thr = null;
      Thread thrStop = null;

      bool fRes;

      // Runs before the loop, so mlServerService names the chosen variant for the whole life of
      // this thread.
      fRes = switchMlServices();
      // if an error happened during the switch of the logger, use
      // the default handheld synchronization service
      if (! fRes)
      {
          // Example: the INI value is not YES and the logging variant is not installed.
          // stopMlService fails, switchMlServices returns false, and monitoring continues on the
          // plain variant.
          mlServerService = new ServiceController("TorteNia handheld synchronization");
          isMlLogging = false;
      }

      if (mlServerService == null)
        return;

      try
      {
        arr = new object[]{mlServerService, mlServiceCheckSemaphore};
        arr1 = arr;

        while (true)
        {
          mlServerService.Refresh();
          ServiceControllerStatus mlstatus = mlServerService.Status;
          try
          {
            if (mlServerService != null)
            {
              switch (mlstatus)
              {
                case ServiceControllerStatus.Stopped:
                  {
                    isMLServiceAlive = false;
                    setState("Offline", false);
                    setMlServiceControlText("Start handheld connection");
                    mlServerService.WaitForStatus(ServiceControllerStatus.StartPending);
                    setMlServiceControlText("Disable");

                  }
                  goto case ServiceControllerStatus.StartPending;
                case ServiceControllerStatus.StartPending:
                  {
                    thr = new Thread(new ParameterizedThreadStart(checkServiceForRun));
                    thr.Start(arr1);
                    thrStop = new Thread(new ParameterizedThreadStart(checkServiceForStop));
                    thrStop.Start(arr1);

                    // Released by whichever checker finishes first, at most two minutes after they
                    // start.
                    mlServiceCheckSemaphore.WaitOne(-1, false);
                    try
                    {
                      thr.Abort();
                      thrStop.Abort();
                    }
                    catch (Exception)
                    {
                    }
                    mlServerService.Refresh();
                    if (mlServerService.Status != ServiceControllerStatus.Running)
                    {
                      try
                      {
                        DateTime dt = DateTime.Now;
                        remotingSrv.LogMessage("Handheld synchronization service is failed to start.",
                          dt, (int)MessageType.Failure);
                      }
                      catch (Exception ex1)
                      {
                        ex = ex1;
                        ExceptionReporter.ReportException(ex);
                        DateTime now = DateTime.Now;
                        showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
                          + ": Handheld synchronization service is failed to start.");
                      }
                      setMlServiceControlText("Start handheld connection");
                      break;
                    }
                    try
                    {
                      DateTime dt = DateTime.Now;
                      remotingSrv.LogMessage("Handheld synchronization service is started.",
                        dt, (int)MessageType.SoftwareEvent);
                    }
                    catch (Exception)
                    {
                    }
                  }
                  goto case ServiceControllerStatus.Running;
                case ServiceControllerStatus.Running:
                  {
                    isMLServiceAlive = true;
                    if (isSVSServiceAlive)
                      setState("Online", false);
                    setMlServiceControlText("Stop handheld connection");
                    // Blocks until the service stops, then logs the stop before the next pass sees
                    // Stopped.
                    mlServerService.WaitForStatus(ServiceControllerStatus.Stopped);
                    try
                    {
                      DateTime dt = DateTime.Now;
                      remotingSrv.LogMessage("Handheld synchronization service is stopped.",
                        dt, (int)MessageType.SoftwareEvent);
                    }
                    catch (Exception)
                    {
                    }
                  }
                  break;
              }
            }
            else
              break;
          }
          catch (ThreadInterruptedException )
          {
          }
        } // while(true)
      }
      catch (ThreadAbortException)
      {
        Thread chk = Thread.CurrentThread;
        Thread.ResetAbort();
      }
      catch (InvalidOperationException )
      {
        // no handheld synchronization service is installed
        setMlServiceControlText("Disable");
        try
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage("Handheld synchronization service is not installed!", dt,
            (int)MessageType.Failure);
        }
        catch (Exception ex2)
        {
          ex = ex2;
          ExceptionReporter.ReportException(ex);
          DateTime now = DateTime.Now;
          showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
            + ": Handheld synchronization service is not installed!");
        }
      }
      catch (Exception e)
      {
        ex = e;
        ExceptionReporter.ReportException(ex);
      }
    }

    /// <summary>
    /// Waits for the main service to reach st in 2-second WaitForStatus slices. The loop continues
    /// as long as any Pending state lasts, and otherwise for at most timeout / 2 + 1 slices.
    /// Example: timeout 30 gives 16 slices, about 32 seconds plus any pending time. Afterwards the
    /// button is re-enabled and a failure is logged if st was not reached.
    /// </summary>
    private void qbServiceWaitForStatus(ServiceControllerStatus st, int timeout)
    {
      string status = null;
      Exception ex = null;
      CSystemLogViewer wnd = null;
      TimeSpan ts1 = TimeSpan.MinValue;

      int i = 0;

      wnd = logWnd as CSystemLogViewer;

      try
      {
        // Contains("Pending") matches StartPending, StopPending, ContinuePending and PausePending
        // by their enum names.
        while (svsMainService.Status.ToString().Contains("Pending") ||
          (svsMainService.Status != st && i < timeout / 2 + 1))
        {
          try
          {
            ts1 = TimeSpan.FromSeconds(2);
            // WaitForStatus throws when the slice ends; the catch swallows that, and the pass
            // counts as one slice.
            svsMainService.WaitForStatus(st, ts1);
          }
          catch (Exception)
          {
          }
          svsMainService.Refresh();
          i++;
        }
      }
      catch (Exception)
      {
      }
      setQbServiceControlText("Enable");

      if (svsMainService.Status != st)
      {
        // Running as the target gives "start."; any other target gives "stop.".
        status = "stop.";
        if (st == ServiceControllerStatus.Running)
          status = "start.";

        try
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage("QuickBooks synchronization service is failed to " + status,
            dt, (int)MessageType.Failure);
        }
        catch (Exception ex1)
        {
          ex = ex1;
          ExceptionReporter.ReportException(ex);
          DateTime now = DateTime.Now;
          showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
            + ": QuickBooks synchronization service is failed to " + status);
        }
      }

    }

    /// <summary>
    /// Thread entry that expects an object[] of {ServiceControllerStatus, int}. The second element
    /// must be a boxed int exactly, or the unboxing cast throws.
    /// </summary>
    private void qbServiceWaitForStatusCall(object obj)
    {
      object[] arr = null;

      arr = obj as object[];
      ServiceControllerStatus st = (ServiceControllerStatus)(arr.GetValue(0));
      int timeout = (int)(arr.GetValue(1));

      qbServiceWaitForStatus(st, timeout);
    }

    /// <summary>
    /// Same slice loop as qbServiceWaitForStatus, run on mlServerService and whichever variant it
    /// currently names.
    /// </summary>
    private void mlServiceWaitForStatus(ServiceControllerStatus st, int timeout)
    {
      string status = null;
      Exception ex = null;
      CSystemLogViewer wnd = null;
      TimeSpan ts1;
      
      int i = 0;

      wnd = logWnd as CSystemLogViewer;

      try
      {
        while (mlServerService.Status.ToString().Contains("Pending") ||
          (mlServerService.Status != st && i < timeout / 2 + 1))
        {
          try
          {
            ts1 = TimeSpan.FromSeconds(2);
            mlServerService.WaitForStatus(st, ts1);
          }
          catch (Exception)
          {
          }
          mlServerService.Refresh();
          i++;
        }
      }
      catch (Exception)
      {
      }
      setMlServiceControlText("Enable");

      if (mlServerService.Status != st)
      {
        status = "stop.";
        if (st == ServiceControllerStatus.Running)
          status = "start.";

        try
        {
          DateTime dt = DateTime.Now;
          remotingSrv.LogMessage("handheld synchronization service is failed to " + status,
            dt, (int)MessageType.Failure);
        }
        catch (Exception ex1)
        {
          ex = ex1;
          ExceptionReporter.ReportException(ex);
          DateTime now = DateTime.Now;
          showMessage("E. " + now.ToString("yyyy-MM-dd HH:mm:ss")
            + ": handheld synchronization service is failed to " + status);
        }
      }
    }

    /// <summary>
    /// Thread entry with the same {status, int} array contract as qbServiceWaitForStatusCall.
    /// </summary>
    private void mlServiceWaitForStatusCall(object obj)
    {
      object[] arr = null;

      arr = obj as object[];
      ServiceControllerStatus st = (ServiceControllerStatus)(arr.GetValue(0));
      int timeout = (int)(arr.GetValue(1));

      mlServiceWaitForStatus(st, timeout);
    }

    /// <summary>
    /// Sets the main-service button text on the viewer's thread. The monitor threads call this at
    /// every transition, and it does nothing once the window is disposed.
    /// </summary>
    private void setQbServiceControlText(string text)
    {
      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;
      if (!logWnd.IsDisposed
            && wnd != null)
      {
        if (logWnd.InvokeRequired)
        {
          SetQbServiceControlText st = new SetQbServiceControlText(wnd.setQbServiceControlText);
          object[] param = new object[1];

          param[0] = text;

          wnd.Invoke(st, param);
        }
        else
          wnd.setQbServiceControlText(text);
      }
    }

    /// <summary>
    /// Same marshalling for the handheld button, forwarding to the viewer's setMlServerControlText.
    /// </summary>
    private void setMlServiceControlText(string text)
    {
      CSystemLogViewer wnd = null;

      wnd = logWnd as CSystemLogViewer;
      if (!logWnd.IsDisposed
            && wnd != null)
      {
        if (logWnd.InvokeRequired)
        {
          SetMlServiceControlText st = new SetMlServiceControlText(wnd.setMlServerControlText);
          object[] param = new object[1];

          param[0] = text;

          wnd.Invoke(st, param);
        }
        else
          wnd.setMlServerControlText(text);
      }
    }

    /// <summary>
    /// Waits at most two minutes for srv to reach st, then signals the monitor whether or not the
    /// state was reached. The timeout exception is swallowed, so the monitor reads the status
    /// itself afterwards.
    /// </summary>
    private void checkServiceForStatus(ServiceController srv, ServiceControllerStatus st, Semaphore serviceCheckSemaphore)
    {
      if (srv == null)
        return;
      try
      {
        TimeSpan ts = TimeSpan.FromMinutes(2);
        srv.WaitForStatus(st, ts);
      }
      catch (Exception)
      {
      }

      try
      {
        // If both checkers finish before the monitor takes the first signal, this second Release
        // exceeds the maximum of 1 and throws; one signal is enough, so it is ignored.
        serviceCheckSemaphore.Release(1);
      }
      catch (SemaphoreFullException)
      {
      }
    }

    /// <summary>
    /// Thread entry for the Running checker. The monitor aborts it once the semaphore fires, and
    /// ResetAbort lets it end by returning.
    /// </summary>
    private void checkServiceForRun(object obj)
    {
      object[] arr = null;

      arr = obj as object[];
      try
      {
        checkServiceForStatus(arr.GetValue(0) as ServiceController, ServiceControllerStatus.Running,
          arr.GetValue(1) as Semaphore);
      }
      catch (ThreadAbortException)
      {
        Thread thread = Thread.CurrentThread;
        Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Thread entry for the Stopped checker, with the same abort handling as checkServiceForRun.
    /// </summary>
    private void checkServiceForStop(object obj)
    {
      object[] arr = null;

      arr = obj as object[];
      try
      {
        checkServiceForStatus(arr.GetValue(0) as ServiceController, ServiceControllerStatus.Stopped,
          arr.GetValue(1) as Semaphore);
      }
      catch (ThreadAbortException)
      {
        Thread thread = Thread.CurrentThread;
        Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Picks the handheld variant from the LogMLException key in the Application section of the INI
    /// file beside the executable. YES stops the plain variant, replaces mlServerService with the
    /// logging one and sends a Start message if that one is not running. Any other value stops the
    /// logging variant and keeps the current controller. Returns false when a stop fails or throws.
    /// </summary>
    private bool switchMlServices()
    {
      bool retVal = false;
      System.Text.StringBuilder strBuild = null;
      bool isLogException = false;
      Exception ex = null;

      strBuild = new System.Text.StringBuilder(256);

      try
      {
        // A missing key copies the default text, so the count is still above 0 and the comparison
        // fails. Only an exact, case-sensitive YES turns logging on.
        if (0 < GetPrivateProfileString("Application", "LogMLException", "TorteNia",
                                          strBuild, (uint)strBuild.Capacity,
                                          Path.GetDirectoryName(Application.ExecutablePath)
                                          + "/TorteNia.ini"))
        {
          if (strBuild.ToString() == "YES")
            isLogException = true;
        }
      }
      catch (Exception ex1)
      {
        ex = ex1;
        ExceptionReporter.ReportException(ex);
      }

      if (isLogException)
      {
        try
        {
          if (stopMlService("TorteNia handheld synchronization"))
          {
            if (mlServerService != null)
              mlServerService.Close();
            mlServerService = new ServiceController("TorteNia handheld sync with log");
            if (mlServerService.Status != ServiceControllerStatus.Running)
            {
              DateTime dt = DateTime.Now;
              remotingSrv.LogMessage("TorteNia handheld sync with log",
                dt, (int)MessageType.Start);
            }

            isMlLogging = true;
          }
          else
            return false;
        }
        catch (Exception ex2)
        {
          ex = ex2;
          ExceptionReporter.ReportException(ex);
          return false;
        }
      }
      else
      {
        try
        {
          if (stopMlService("TorteNia handheld sync with log"))
          {
            isMlLogging = false;
          }
          else
            return false;
        }
        catch (Exception ex3)
        {
          ex = ex3;
          ExceptionReporter.ReportException(ex);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns true when the named service is already stopped or ends up stopped. For a running,
    /// stoppable service it sends the name with MessageType.Stop through remotingSrv and waits 5
    /// seconds for Stopped. A service that cannot stop returns false, and one that is not installed
    /// fails on Status, reaching the general catch and returning false.
    /// </summary>
    private bool stopMlService(string srvName)
    {
      ServiceController srv = null;
      Exception ex = null;

      try
      {
        srv = new ServiceController(srvName);
        if (srv == null)
          return false;
        srv.Refresh();
        if (srv.Status != ServiceControllerStatus.Stopped)
        {
          if (srv.CanStop)
          {
            DateTime dt = DateTime.Now;
            remotingSrv.LogMessage(srvName, dt, (int)MessageType.Stop);
            TimeSpan ts = TimeSpan.FromSeconds(5);
            srv.WaitForStatus(ServiceControllerStatus.Stopped, ts);
          }
          else
          {
            srv.Close();
            return false;
          }
        }
        srv.Close();
        return true;
      }
      catch (System.ServiceProcess.TimeoutException)
      {
        // After the 5-second wait times out, this waits without limit for Stopped. It returns true
        // even if that wait throws, after reporting the error.
        try
        {
          srv.WaitForStatus(ServiceControllerStatus.Stopped);
          srv.Close();
        }
        catch (Exception ex1)
        {
          ex = ex1;
          ExceptionReporter.ReportException(ex);
        }
        return true;
      }
      catch (Exception ex2)
      {
        ex = ex2;
        ExceptionReporter.ReportException(ex);
      }

      return false;
    }

    /// <summary>
    /// Cleared by checkQBService whenever it sees the main service stopped.
    /// </summary>
    public bool isAlreadyConfirmSupport;
    public bool isFirstSync;
    /// <summary>
    /// Created in the constructor. Every UI helper casts it to CSystemLogViewer and skips its work
    /// once the window is disposed.
    /// </summary>
    public Form logWnd;

    private static CEventProcessor instance = null;

    /// <summary>
    /// True when mlServerService names the logging variant. Set by switchMlServices and read by
    /// setMLServerState to choose the service name.
    /// </summary>
    private bool isMlLogging;
    private int cookie;
    private Thread monitorThread;
    private Thread qbServMonitorThread;
    private Thread mlServMonitorThread;
    /// <summary>
    /// Event-log proxy set by connectToEventLogger and shared by all threads. Every shown use sits
    /// inside a try block.
    /// </summary>
    private IEvtLogInterface remotingSrv;
    /// <summary>
    /// Each monitor writes its own flag and reads the other's, so Online appears only when both
    /// services run.
    /// </summary>
    private bool isSVSServiceAlive;
    private bool isMLServiceAlive;
    private int monitorPort;
    private ServiceController svsMainService;
    private ServiceController mlServerService;
    /// <summary>
    /// One semaphore per monitor, released only by that monitor's checker threads.
    /// </summary>
    private Semaphore qbServiceCheckSemaphore;
    private Semaphore mlServiceCheckSemaphore;

    /// <summary>
    /// Last text shown by showMessage, used to drop an immediate repeat.
    /// </summary>
    private string prevMessage;
  }
}
