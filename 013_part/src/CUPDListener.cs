/*
 * Windows service that can be stopped but not paused, and hands stopping off to Module1.exit(1).
 * The private helpers each append one timestamped line to the file at pathToLog, marked "E." for
 * errors or "I." for information.
 */
using System;
using System.Net.Sockets;
using System.Security.Principal;
using System.IO;
using System.Net.Configuration;
using System.ServiceProcess;
using System.Timers;

class CUPDListener : ServiceBase
{
    /// <summary>
    /// Shared log file path; StreamWriter opened with append true creates it if absent.
    /// </summary>
    string pathToLog;


    public CUPDListener()
    {
        this.CanStop = true;
        this.ServiceName = "TorteNia UDP listener";

        // With false, the service controller offers no pause, so OnPause and OnContinue stay
        // unused.
        this.CanPauseAndContinue = false;
    }


    protected override void OnPause(){

    }

    protected override void OnContinue(){

    }


    protected override void OnStop()
    {
        Module1.exit(1);
    }


    private void writeToLogLastError(string errorMessage)
    {
        StreamWriter log = null;
       

        // Appends colon, space and the WSA error code to the message.
        string errorFull = errorMessage + ": " + Module1.WSAGetLastError();

        log = new StreamWriter(pathToLog, true);

        // Line shape: "E. yyyy-MM-dd HH:mm:ss: text", local 24-hour time.
        log.WriteLine("E. " + string.Format("{0:yyyy-MM-dd HH:mm:ss}", System.DateTime.Now) + ": " + errorFull);

        // Closing flushes and releases the file, so every call reopens it.
        log.Close();
    }

    private void writeToLogError(string message)
    {
        StreamWriter log = null;

        log = new StreamWriter(pathToLog, true);

        log.WriteLine("E. " + string.Format("{0:yyyy-MM-dd HH:mm:ss}", System.DateTime.Now) + ": " + message);

        log.Close();
    }

    private void writeToLogInformation(string message)
    {
        StreamWriter log = null;

        log = new StreamWriter(pathToLog, true);

        log.WriteLine("I. " + string.Format("{0:yyyy-MM-dd HH:mm:ss}", System.DateTime.Now) + ": " + message);

        log.Close();
    }


    
}
