// Stand-in for the accounting host's SDK: the connection and session that QBFC and the QBXMLRP2 request
// processor keep with the host. The host's open company is the file named by TorteNia.ini [Application] QBFile;
// the mode it is open in (single- or multi-user) is kept in "<company file>.lck" while sessions use it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Interop.QBXMLRP2;

namespace Interop.QBXMLRP2Lib
{
    internal enum CompanyOpenMode { SingleUser, MultiUser, DoNotCare }

    // HRESULTs the host answers with; the callers test these numbers.
    internal static class HostError
    {
        internal const int ParseError = unchecked((int)0x80040400);
        internal const int NoConnection = unchecked((int)0x80040401);
        internal const int NoSession = unchecked((int)0x80040402);
        internal const int SessionAlreadyBegun = unchecked((int)0x80040403);
        internal const int FileNotFound = unchecked((int)0x80040408);
        internal const int OtherOpenMode = unchecked((int)0x80040410);

        internal static COMException Make(int code, string message) { return new COMException(message, code); }
    }

    internal class HostConnection
    {
        private static readonly object lockFileGuard = new object();
        private bool connected;
        private string appName;
        private string fileName;      // as the caller named it
        private string filePath;      // full path
        private CompanyOpenMode mode;
        private readonly string sessionId = Guid.NewGuid().ToString("N");

        internal string AppName { get { return appName; } }
        internal string FilePath { get { return filePath; } }
        internal CompanyOpenMode Mode { get { return mode; } }

        internal void Open(string appID, string name)
        {
            connected = true;
            appName = name;
        }

        internal void Close()
        {
            if (fileName != null)
                EndSession();
            connected = false;
        }

        internal void BeginSession(string qbFile, CompanyOpenMode requested)
        {
            if (!connected)
                throw HostError.Make(HostError.NoConnection, "A connection has not been opened.");
            if (fileName != null)
                throw HostError.Make(HostError.SessionAlreadyBegun, "A session has already been begun.");
            // An empty name means the company the host has open.
            string name = string.IsNullOrEmpty(qbFile) ? HostConfig.OpenCompanyFile() : qbFile;
            if (string.IsNullOrEmpty(name))
                throw HostError.Make(HostError.FileNotFound, "Could not find the company file.");
            string path = HostConfig.Resolve(name);
            // Only the company file's folder is checked here, so a session can begin on a file
            // that does not exist, whereas the host reports FileNotFound when the company file
            // itself is missing.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                throw HostError.Make(HostError.FileNotFound, "Could not find the company file \"" + name + "\".");
            lock (lockFileGuard)
            {
                string lockPath = path + ".lck";
                List<string> entries = LiveEntries(lockPath);
                CompanyOpenMode current = CompanyOpenMode.DoNotCare;
                if (entries.Count > 0)
                    current = (CompanyOpenMode)Enum.Parse(typeof(CompanyOpenMode), entries[0].Split('\t')[1]);
                if (current != CompanyOpenMode.DoNotCare && requested != CompanyOpenMode.DoNotCare && requested != current)
                    throw HostError.Make(HostError.OtherOpenMode, "The company data file is currently open in a mode other than the one specified by your application.");
                mode = current != CompanyOpenMode.DoNotCare ? current
                    : requested == CompanyOpenMode.DoNotCare ? CompanyOpenMode.SingleUser : requested;
                entries.Add(System.Diagnostics.Process.GetCurrentProcess().Id + ":" + sessionId + "\t" + mode);
                File.WriteAllLines(lockPath, entries.ToArray());
            }
            fileName = name;
            filePath = path;
        }

        internal void EndSession()
        {
            if (fileName == null)
                throw HostError.Make(HostError.NoSession, "A session has not been begun.");
            lock (lockFileGuard)
            {
                string lockPath = filePath + ".lck";
                List<string> entries = LiveEntries(lockPath);
                entries.RemoveAll(e => e.StartsWith(System.Diagnostics.Process.GetCurrentProcess().Id + ":" + sessionId + "\t"));
                if (entries.Count == 0)
                    File.Delete(lockPath);
                else
                    File.WriteAllLines(lockPath, entries.ToArray());
            }
            fileName = null;
            filePath = null;
        }

        /// <summary>
        /// Gives the name as the caller or TorteNia.ini wrote it, so it may be relative, whereas
        /// the SDK reports the full path of the open company file. With no session begun, it gives
        /// an empty string.
        /// </summary>
        internal string CurrentCompanyFileName()
        {
            return fileName ?? "";
        }

        internal string Process(string requestXml)
        {
            // Only an open connection is checked here, so requests are answered without a begun
            // session, whereas the SDK refuses requests until BeginSession has succeeded.
            if (!connected)
                throw HostError.Make(HostError.NoConnection, "A connection has not been opened.");
            return RequestProcessor.Process(this, requestXml);
        }

        // Sessions of processes that have ended no longer hold the file.
        private static List<string> LiveEntries(string lockPath)
        {
            List<string> live = new List<string>();
            if (!File.Exists(lockPath))
                return live;
            foreach (string line in File.ReadAllLines(lockPath))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0 || line.IndexOf('\t') < 0)
                    continue;
                try
                {
                    System.Diagnostics.Process.GetProcessById(int.Parse(line.Substring(0, colon)));
                    live.Add(line);
                }
                catch (ArgumentException)
                {
                }
            }
            return live;
        }
    }

    // Where the host's open company and its subscriptions are kept.
    internal static class HostConfig
    {
        private static string IniFile()
        {
            foreach (string dir in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(typeof(HostConfig).Assembly.Location) })
            {
                string ini = Path.Combine(dir ?? "", "TorteNia.ini");
                if (File.Exists(ini))
                    return ini;
            }
            return null;
        }

        internal static string OpenCompanyFile()
        {
            string ini = IniFile();
            return ini == null ? null : ReadIni(ini, "Application", "QBFile");
        }

        // A relative company file name is taken from the folder of TorteNia.ini, whichever folder the caller runs in.
        internal static string Resolve(string name)
        {
            string ini = IniFile();
            return Path.GetFullPath(Path.Combine(ini == null ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(ini), name));
        }

        internal static string SubscriptionsFile()
        {
            string company = OpenCompanyFile();
            string dir = string.IsNullOrEmpty(company) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(Resolve(company));
            return Path.Combine(dir, "subscriptions.xml");
        }

        private static string ReadIni(string path, string section, string key)
        {
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return null;
        }
    }
}
