// Stand-in for the MobiLink server (mlsrv) running one synchronization: it loads the .NET
// scripts' assembly, creates the script classes with a connection context on the
// consolidated database and calls the registered handlers in the server's event order,
// printing what each returns.
//
//   MLServer.exe -u <ml user> [-p <password>] [-v <script version>] [-ap <auth params, comma-separated>]
//                [-c <ODBC connection string>] [-dl <scripts assembly>]
//
// The connection string defaults to DSN=<TorteNia.ini [Database] DSN, default TorteNia>;
// the assembly to TorteNiaMLSync.dll next to this program.
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using iAnywhere.MobiLink.Script;

namespace MLServer
{
    class Program
    {
        // The connection scripts registered for the project (ml_add_dnet_connection_script):
        // version -> event -> class.method
        static readonly Dictionary<String, Dictionary<String, String>> scripts = new Dictionary<String, Dictionary<String, String>>();

        static void Register(String version, String evt, String method)
        {
            if (!scripts.ContainsKey(version)) scripts[version] = new Dictionary<String, String>();
            scripts[version][evt] = method;
        }

        static Program()
        {
            foreach (String v in new String[] { "initiate", "default" })
            {
                Register(v, "authenticate_user", "TorteNiaMLSync.CAuthorization.authenticateUser");
                Register(v, "authenticate_parameters", "TorteNiaMLSync.CAuthorization.authenticateWithParameters");
                Register(v, "begin_synchronization", "TorteNiaMLSync.CTracker.synchronizationStarted");
                Register(v, "begin_download", "TorteNiaMLSync.CTracker.beginDownload");
                Register(v, "end_connection", "TorteNiaMLSync.CTracker.endConnection");
                Register(v, "handle_error", "TorteNiaMLSync.CTracker.handleError");
                Register(v, "handle_odbc_error", "TorteNiaMLSync.CTracker.handleOdbcError");
            }
            Register("initiate", "end_synchronization", "TorteNiaMLSync.CTracker.initiateSynchronizationFinished");
            Register("default", "end_synchronization", "TorteNiaMLSync.CTracker.defaultSynchronizationFinished");
        }

        readonly Assembly assembly;
        readonly DBConnectionContext context;
        readonly Dictionary<String, String> events;
        readonly Dictionary<Type, Object> instances = new Dictionary<Type, Object>();
        readonly String user;

        Program(String assemblyPath, String connectionString, String user, String version)
        {
            assembly = Assembly.LoadFrom(assemblyPath);
            context = new DBConnectionContext(connectionString);
            events = scripts[version];
            this.user = user;
        }

        /// <summary>
        /// Handles a single synchronization and exits with 0, 1 or 2, whereas the MobiLink server
        /// keeps running and serves remotes as they connect.
        /// </summary>
        public static int Main(String[] args)
        {
            String user = null, password = null, version = "default", authParams = null, conn = null;
            String dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            String dll = Path.Combine(dir, "TorteNiaMLSync.dll");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-u": user = args[i + 1]; break;
                    case "-p": password = args[i + 1]; break;
                    case "-v": version = args[i + 1]; break;
                    case "-ap": authParams = args[i + 1]; break;
                    case "-c": conn = args[i + 1]; break;
                    case "-dl": dll = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (null == user || args.Length % 2 != 0 || !scripts.ContainsKey(version))
            {
                Console.Error.WriteLine("usage: MLServer.exe -u <ml user> [-p <password>] [-v <script version>] [-ap <p1,p2,...>] [-c <connection string>] [-dl <scripts dll>]");
                return 2;
            }
            if (null == conn) conn = "DSN=" + ReadIni(Path.Combine(dir, "TorteNia.ini"), "Database", "DSN", "TorteNia");
            Program server = new Program(dll, conn, user, version);
            try
            {
                server.context.GetConnection();
            }
            catch (OdbcException e)
            {
                Console.Error.WriteLine("cannot connect to the consolidated database (" + conn + "): " + e.Message);
                return 1;
            }
            return server.Synchronize(password, null == authParams ? new String[0] : authParams.Split(',')) ? 0 : 1;
        }

        static String ReadIni(String path, String section, String key, String def)
        {
            if (!File.Exists(path)) return def;
            String current = null;
            foreach (String raw in File.ReadAllLines(path))
            {
                String line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) current = line.Substring(1, line.Length - 2).Trim();
                else if (String.Equals(current, section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                {
                    String[] kv = line.Split(new char[] { '=' }, 2);
                    if (String.Equals(kv[0].Trim(), key, StringComparison.OrdinalIgnoreCase) && kv[1].Trim().Length > 0) return kv[1].Trim();
                }
            }
            return def;
        }

        // One synchronization: authenticate, begin_synchronization, download, end_synchronization, end_connection.
        bool Synchronize(String password, String[] authParams)
        {
            bool ok = true;
            try
            {
                int status = 1000;
                Object[] a = new Object[] { 1000, user, password, null };
                if (Call("authenticate_user", a)) status = Math.Max(status, Clamp((int)a[0]));
                a = new Object[authParams.Length + 2];
                a[0] = 1000;
                a[1] = user;
                Array.Copy(authParams, 0, a, 2, authParams.Length);
                if (Call("authenticate_parameters", a)) status = Math.Max(status, Clamp((int)a[0]));
                if (status >= 3000)
                {
                    Console.WriteLine("authentication failed: auth_status " + status);
                    ok = false;
                }
                else
                {
                    // The MobiLink server also runs the upload and download scripts of each table
                    // around these events. This program calls none of them, so only the connection
                    // scripts registered above take effect.
                    Call("begin_synchronization", new Object[] { user });
                    Call("begin_download", new Object[] { new DateTime(1900, 1, 1), user });
                }
            }
            catch (ScriptError e)
            {
                ok = HandleError(e.InnerException);
            }
            try
            {
                Call("end_synchronization", new Object[] { user, ok ? 1 : 0 });
                Call("end_connection", new Object[0]);
            }
            catch (ScriptError e)
            {
                HandleError(e.InnerException);
                ok = false;
            }
            context.Close();
            return ok;
        }

        // the server's action on an error in a script: handle_odbc_error for ODBC errors, handle_error otherwise
        bool HandleError(Exception e)
        {
            Object[] a;
            OdbcException odbc = e as OdbcException;
            if (null != odbc)
            {
                a = new Object[] { 3000, odbc.Errors.Count > 0 ? odbc.Errors[0].SQLState : "", e.Message, user, null };
                if (!Call("handle_odbc_error", a)) Call("handle_error", a = new Object[] { 3000, odbc.Errors.Count > 0 ? odbc.Errors[0].NativeError : -1, e.Message, user, null });
            }
            else
            {
                Call("handle_error", a = new Object[] { 3000, e.HResult, e.Message, user, null });
            }
            Console.WriteLine("action_code " + a[0] + " after error: " + e.Message);
            return (int)a[0] == 1000;
        }

        static int Clamp(int status)
        {
            return Math.Min(4000, Math.Max(1000, status));
        }

        // calls the script of an event (false when none is registered); ref/out arguments come back in args
        bool Call(String evt, Object[] args)
        {
            String name;
            if (!events.TryGetValue(evt, out name)) return false;
            int dot = name.LastIndexOf('.');
            Type type = assembly.GetType(name.Substring(0, dot), true);
            MethodInfo method = type.GetMethod(name.Substring(dot + 1));
            if (null == method) throw new MissingMethodException(type.FullName, name.Substring(dot + 1));
            Object target;
            if (!instances.TryGetValue(type, out target))
            {
                ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(DBConnectionContext) });
                target = null != ctor ? ctor.Invoke(new Object[] { context }) : Activator.CreateInstance(type);
                instances[type] = target;
            }
            // parameters the remote did not send are passed as NULL, extra ones are dropped
            ParameterInfo[] pars = method.GetParameters();
            Object[] values = new Object[pars.Length];
            Array.Copy(args, values, Math.Min(args.Length, pars.Length));
            Object[] before = (Object[])values.Clone();
            Object ret;
            try
            {
                ret = method.Invoke(target, values);
                Array.Copy(values, args, Math.Min(args.Length, pars.Length));
            }
            catch (TargetInvocationException e)
            {
                throw new ScriptError(e.InnerException);
            }
            String line = evt + " -> " + name + "(" + String.Join(", ", Array.ConvertAll(before, Show)) + ")";
            if (method.ReturnType != typeof(void)) line += " returned " + Show(ret);
            for (int i = 0; i < pars.Length; i++)
            {
                if (pars[i].ParameterType.IsByRef) line += "; " + pars[i].Name + " = " + Show(values[i]);
            }
            Console.WriteLine(line);
            return true;
        }

        static String Show(Object o)
        {
            if (null == o) return "null";
            if (o is String) return "\"" + o + "\"";
            return o.ToString();
        }

        class ScriptError : Exception
        {
            public ScriptError(Exception inner) : base(inner.Message, inner) { }
        }
    }
}
