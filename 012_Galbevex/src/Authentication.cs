/*
 * Decides whether a syncing device may connect, by combining a time-limited licence check with a
 * per-device count limit, and records each outcome in the AUTHSTATUS table. Authentication builds
 * two Rule subclasses from the "NAME:value" argument pairs, reloads the shared static License,
 * then runs the rules in order until one yields a negative status code. Each rule writes its
 * result code as text into its comment field, which GetStatus parses and update_auth_status stores
 * alongside the "ready"/"notready" status. Persistent state lives under the machine registry key
 * from getRegistryPath: a serialized start date for the evaluation window and a chunked,
 * serialized dictionary of accepted devices. The License class reads a three-line licence file,
 * checks its first two lines against each other, then RSA-decrypts and signature-checks the third
 * line to get tab-separated licence fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using iAnywhere.MobiLink.Script;
using System.Windows.Forms;

namespace Galbevex
{
    /// <summary>
    /// Runs the evaluation-period rule and then the device-count rule, and folds their codes into
    /// one integer where negative means refused.
    /// </summary>
    public class Authentication
        {
            /// <summary>
            /// The order matters: Rule_Evaluation is added first, so a failed period check stops
            /// the loop before any device gets registered.
            /// </summary>
            List<IRule > rules = new List<IRule>();

            public Authentication(DBConnection conn, String[] args_pairs)
            {                
                 rules.Add(new Rule_Evaluation(conn, args_pairs));
                 rules.Add(new Rule_Devices(conn, args_pairs));
            }

            /// <summary>
            /// Returns 0 or a positive code on success, the first rule's negative code on refusal,
            /// or -50 if a rule slot is null.
            /// </summary>
            public int Authenticate()
            {
                int status = 0;
                // This must run after the constructor has built the rules, because the Rule
                // constructor sets the static regKeyPath that the licence lookup reads.
                Rule.readLicense();
                for (int i = 0; i < this.rules.Count && status >= 0; i++)
                {
                    if (this.rules[i] != null)
                    {
                        // Authenticate is always called first, and status is overwritten when the
                        // rule fails or while status is still 0. For example, evaluation succeeds
                        // with "00" (status 0), then the device rule returns true with "10" for a
                        // newly added device, so the method returns 10. If evaluation fails with
                        // "-30", status becomes -30 and the loop stops.
                        if (!this.rules[i].Authenticate() || status == 0) status = this.rules[i].GetStatus();
                    }
                    else return -50;
                }
                return status;
            }

        }
        /// <summary>
        /// The base rule holds the connection and argument pairs, the shared licence state and the
        /// result code, and has helpers for argument parsing and status recording.
        /// </summary>
        public class Rule : IRule
        {
            protected DBConnection _conn;
            /// <summary>
            /// These statics are shared by every rule instance, so the licence is loaded once per
            /// file name rather than once per rule.
            /// </summary>
            protected static String license_file_name = "";
            protected static License license = null;
            protected static String regKeyPath = "";
            protected String[] vargs;
            protected String comment;
            public Rule(){}
            /// <summary>
            /// Reloads the licence only when the located file name is empty or has changed. An
            /// unchanged non-empty name keeps the already loaded License object, even if the file's
            /// contents have changed.
            /// </summary>
            public static void readLicense()
            {                
                string new_license_file_name = get_license_file_name();
                if (String.IsNullOrEmpty(Rule.license_file_name) || Rule.license_file_name != new_license_file_name)
                {
                    Rule.license_file_name = new_license_file_name;
                    if (String.IsNullOrEmpty(license_file_name))
                    {
                        license = null;
                    }
                    else
                    {
                        license = new License(license_file_name);
                        // A licence that fails any check is dropped to null. Rule_Evaluation then
                        // refuses because the file name is still set, and Rule_Devices falls back
                        // to the registry version type.
                        if (!license.valid()) license = null;
                    }
                }            
            }
            protected String getRegistryPath()
            {
                // An 8-byte IntPtr means a 64-bit process, so the Wow6432Node path is used to
                // reach the same keys that a 32-bit process would see. The returned path ends with
                // a backslash.
                String regPath = (System.IntPtr.Size == 8) ? "Software\\Wow6432Node\\Galbevex Group\\TorteNia\\" : "Software\\Galbevex Group\\TorteNia\\";                                
                return regPath;
            }

            public Rule(DBConnection conn, String[] args_pairs)
            {
                _conn = conn;
                vargs = args_pairs;
                // regKeyPath is static, so every constructed rule overwrites it with the same
                // value.
                regKeyPath = getRegistryPath();        
            }
            public int GetStatus()
            {
                // Parses the textual result code, so "00" becomes 0 and "-10" becomes -10. comment
                // must hold a numeric string, and a null comment gives 0.
                return Convert.ToInt32(comment);
            }

            public virtual bool Authenticate()
            {
                return true;
            }

            /// <summary>
            /// Each entry is expected as "NAME:value". The first entry whose text before the first
            /// colon equals param exactly returns the text after that colon, so "USER:dev1" gives
            /// "dev1". When no entry matches, the result is an empty string.
            /// </summary>
            protected String parse_args(String[] args, String param)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    int tmp = args[i].IndexOf(":");
                    // An entry without any colon makes IndexOf return -1, and Remove(-1) then
                    // throws, so every entry must contain a colon.
                    if(args[i].Remove(tmp).CompareTo(param) == 0) return args[i].Substring(tmp + 1);
                }
                return "";
            }

            /// <summary>
            /// Looks in three places in turn and returns the first file that exists: the path in
            /// the TORTENIA_LICENSE_FILE environment variable, license.dat beside the executable,
            /// and then the Path value under the registry licence subkey. If none of them exists,
            /// it returns an empty string.
            /// </summary>
            private static String get_license_file_name()
            {
                String lfile = Environment.GetEnvironmentVariable("TORTENIA_LICENSE_FILE");
                if (File.Exists(lfile)) return lfile;
                String[] parent_folder = Environment.GetCommandLineArgs();
                int tmp = parent_folder[0].LastIndexOf("\\");
                // The directory is taken from the first command-line element up to and including
                // its last backslash. When that element has no backslash, the current directory is
                // used.
                if (tmp >= 0) lfile = parent_folder[0].Remove(tmp + 1);
                else lfile = ".\\";
                lfile += "\\license.dat";
                if (File.Exists(lfile)) return lfile;
                lfile = "";
                // This reads regKeyPath, so it only works after a Rule constructor has run.
                Microsoft.Win32.RegistryKey HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath + "\\license");
                if (HF_Key != null)
                {
                    lfile = (String)HF_Key.GetValue("Path");
                    if (lfile == null || !File.Exists(lfile))
                    {
                        lfile = "";
                    }
                    HF_Key.Close();
                    return lfile;                    
                }                
                return lfile;
            }

            /// <summary>
            /// Doubles single quotes so that values fit inside the quoted SQL literals built below.
            /// A null value stays null.
            /// </summary>
            protected static String quote_sql(String value)
            {
                if (value == null) return null;
                return value.Replace("'", "''");
            }

            /// <summary>
            /// Upserts one AUTHSTATUS row per device, and stores the current comment as
            /// status_comment, so callers set comment before they call this.
            /// </summary>
            protected bool update_auth_status(String device_id, String status)
            {
                Object[] result_row = null;
                try
                {
                    DBCommand select_auth_status = _conn.CreateCommand();
                    select_auth_status.CommandText = "select status from AUTHSTATUS where device_id = '" + quote_sql(device_id) + "';";
                    DBRowReader row_reader = select_auth_status.ExecuteReader();
                    result_row = row_reader.NextRow();
                    row_reader.Close();
                    select_auth_status.Close();
                    // When no row exists for the device a new row is inserted, and otherwise the
                    // existing row's status and comment are updated.
                    if (result_row == null)
                    {
                        DBCommand insert_auth_status = _conn.CreateCommand();
                        insert_auth_status.CommandText = "insert into AUTHSTATUS (device_id, status, status_comment) values ('" + quote_sql(device_id) +
                                                        "','" + quote_sql(status) + "','" + quote_sql(comment) + "');";
                        int tmp = insert_auth_status.ExecuteNonQuery();
                        insert_auth_status.Close();
                        return true;
                    }
                    else
                    {
                        DBCommand insert_auth_status = _conn.CreateCommand();
                        insert_auth_status.CommandText = "update AUTHSTATUS SET status = '" + quote_sql(status) + "', status_comment = '" + quote_sql(comment) +
                                                        "' where device_id = '" + quote_sql(device_id) + "';";
                        int tmp = insert_auth_status.ExecuteNonQuery();
                        insert_auth_status.Close();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Database errors are only written to the console, so this method returns true
                    // in every case and callers never act on its result.
                    Console.WriteLine("No cooment");
                }
                return true;            
            }
        }

        /// <summary>
        /// Allows a connection while a licence period or a 30-day registry-based window covers
        /// today.
        /// </summary>
        class Rule_Evaluation : Rule
        {
            public Rule_Evaluation(DBConnection conn, String[] args_pairs) : base(conn, args_pairs) { }

            public override bool Authenticate()
            {
                // The first status row for the device is recorded with code -30 before any checks
                // run.
                comment = "-30";
                String device_id = parse_args(vargs, "USER");
                update_auth_status(device_id, "notready");
                DateTime toDay = DateTime.Today;
                DateTime back_time;
                back_time = new DateTime();
                // The key is opened writable because a marker date stored under it may be replaced
                // with today's date.
                Microsoft.Win32.RegistryKey HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath, true);
                // -40 is the code left in place when the key is missing or the licence is invalid.
                comment = "-40";
                if (HF_Key != null)
                {
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        byte[] buff = (byte[])HF_Key.GetValue("policy", null, Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames);
                        if (buff != null && buff.Length > 0) 
                        {
                            ms.Write(buff, 0, buff.Length);
                        }
                        ms.Seek(0, SeekOrigin.Begin);
                        BinaryFormatter bf = new BinaryFormatter();
                        // A missing or empty policy value leaves the stream empty, so Deserialize
                        // throws, and only the finally block runs before the exception leaves
                        // Authenticate.
                        DateTime last_date = (DateTime)bf.Deserialize(ms);
                        // When the stored date equals the fixed marker date, today is serialized
                        // back into "policy", so the 30-day window counts from the first run that
                        // sees the marker.
                        if (last_date.CompareTo(new DateTime(2001, 12, 20)) == 0)
                        {
                            last_date = DateTime.Today;
                            using (MemoryStream msStart = new MemoryStream())
                            {
                                BinaryFormatter bfStart = new BinaryFormatter();
                                bfStart.Serialize(msStart, last_date);
                                byte[] buffStart = msStart.ToArray();
                                HF_Key.SetValue("policy", buffStart, Microsoft.Win32.RegistryValueKind.Binary);
                                msStart.Close();
                            }
                        }                        
                        // The window ends 30 days after the stored day.
                        back_time = last_date.AddDays(30);
                        HF_Key.Close();
                    }
                    finally
                    {
                        if (ms != null) ms.Dispose();
                    }
                }
                else return false;
                update_auth_status(device_id, "notready");
                // With no licence file located, only the registry window decides the result.
                if (String.IsNullOrEmpty(license_file_name))
                {
                    // The comparison is strict. If the stored day is D, the check passes up to day
                    // D+29 and fails from day D+30.
                    if (back_time > toDay) 
                    { 
                        comment = "00";
                        update_auth_status(device_id, "ready");
                        return true;
                    }
                    else 
                    {
                        comment = "-30";
                        update_auth_status(device_id, "notready");
                        return false;
                    }
                }
                else
                {
                    // A licence file was located but failed to load or validate, so the check
                    // refuses with code -40.
                    if (license != null && license.valid())
                    {
                        // The period bounds are stored as Int64 text in DateTime.ToBinary form,
                        // and Convert.ToInt64 throws on text that is not numeric.
                        DateTime back_date = DateTime.FromBinary(Convert.ToInt64(license.get_value("END_OF_PERIOD")));
                        DateTime start_date = DateTime.FromBinary(Convert.ToInt64(license.get_value("START_OF_PERIOD")));
                        // Equal start and end values are treated as a period with no time limit.
                        if (start_date == back_date) 
                        {
                            comment = "00";
                            update_auth_status(device_id, "ready");
                            return true;
                        }

                        // Both bounds are inclusive, so a licence whose period ends today still
                        // passes.
                        if (start_date <= toDay && back_date >= toDay) 
                        {
                            comment = "00";
                            update_auth_status(device_id, "ready");
                            return true; 
                        }
                        else
                        {
                            comment = "-30";
                            update_auth_status(device_id, "notready");
                            return false;
                        }
                    }
                    else return false;
                }                
            }
        }

        /// <summary>
        /// Limits how many distinct device ids may connect, and remembers the accepted ids and
        /// passwords in the registry.
        /// </summary>
        class Rule_Devices : Rule
        {
            /// <summary>
            /// Maps each accepted device id to its password. It is serialized as a whole and split
            /// across numbered registry values under the "rules" subkey.
            /// </summary>
            Dictionary<String, String> value_pair;
            String device_id = "";
            String password = "";
            String remote_id = "";
            public Rule_Devices(DBConnection conn, String[] args_pairs) : base(conn, args_pairs) 
            {
                // USER and PWD are parsed once, when the rule is constructed.
                device_id = parse_args(vargs, "USER");
                password = parse_args(vargs, "PWD");
                value_pair = new Dictionary<String, String>();
            }

            /// <summary>
            /// Result codes are 00 for a device that was already accepted, 10 for a newly added
            /// device, -10 when the limit is reached, -50 when the stored list is unreadable, and
            /// -40 when a licence is present but invalid.
            /// </summary>
            public override bool Authenticate()
            {
                
                int number_of_devices = 0;
                String VersionType = "";
                comment = "-40";
                update_auth_status(device_id, "notready");
                if (license != null)
                {
                    if (license.valid())
                    {
                        // With a valid licence, the device limit comes from DEV_NUMBER, and a
                        // missing field reads as "0".
                        number_of_devices = Convert.ToInt32(license.get_value("DEV_NUMBER"));
                    }
                    else return false;
                }
                else
                {
                    VersionType = "";
                    try
                    {
                        // The 32-bit uninstall view is tried before the native one, and any
                        // registry error leaves VersionType empty.
                        Microsoft.Win32.RegistryKey HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia");
                        if (HF_Key == null) HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia");
                        if (HF_Key != null)
                        {
                            VersionType = (String)HF_Key.GetValue("VersionType");
                            HF_Key.Close();
                        }
                    }
                    catch (Exception e) { }
                    if (String.IsNullOrEmpty(VersionType)) VersionType = "";
                    VersionType = VersionType.Trim().ToUpper();
                    // Only ML (2 devices) and SL (1 device) are recognised. Any other value gives
                    // a limit of 0, which later refuses every device that is not yet stored,
                    // because 0 <= Count is always true.
                    if (VersionType != "ML" && VersionType != "SL")
                    {
                        VersionType = "";
                    }
                    switch (VersionType)
                    {
                        case "ML":
                            number_of_devices = 2;
                            break;
                        case "SL":
                            number_of_devices = 1;
                            break;
                        default:
                            number_of_devices = 0;
                            break;
                    }
                }

                Microsoft.Win32.RegistryKey HF_Key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath + "rules");
                // A missing subkey or a missing first chunk "0" is treated as a first run.
                if (HF_Key1 == null || HF_Key1.GetValue("0") == null)
                {
                    HF_Key1 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(regKeyPath + "rules");
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // This stores the empty dictionary created in the constructor as chunk
                        // "0", so the lookup below runs against an empty list.
                        bf.Serialize(ms, value_pair);
                        byte[] buff = ms.ToArray();

                         HF_Key1.SetValue(Convert.ToString(0), buff, Microsoft.Win32.RegistryValueKind.Binary);
                        ms.Close();
                    }
                    finally
                    {
                        if (ms != null) ms.Dispose();
                    }
                    HF_Key1.Close();
                }
                else
                {
                    HF_Key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath + "rules");
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        // All chunk values are appended in the order GetValueNames returns them,
                        // and then deserialized as one stream.
                        String[] registryKeys = HF_Key1.GetValueNames();
                        foreach (String keyName in registryKeys)
                        {
                            byte[] buff = (byte[])HF_Key1.GetValue(keyName, null, Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames);
                            if (buff != null && buff.Length > 0) 
                            { 
                                ms.Write(buff, 0, buff.Length); 
                            }
                        }
                        ms.Seek(0, SeekOrigin.Begin);
                        BinaryFormatter bf = new BinaryFormatter();
                        HF_Key1.Close();
                        try
                        {
                            // A stream that cannot be deserialized is refused with -50, and the
                            // whole "rules" subkey is deleted, so the next call starts again from
                            // an empty list.
                            value_pair = (Dictionary<String, String>)bf.Deserialize(ms);
                        }
                        catch (Exception e)
                        {
                            comment = "-50";
                            update_auth_status(device_id, "notready");
                            HF_Key1.Close();
                            HF_Key1 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(regKeyPath);
                            HF_Key1.DeleteSubKeyTree("rules");
                            HF_Key1.Close();
                            LogMessage("Error:-50.");
                            return false;
                        }
                    }
                    finally
                    {
                        if (ms != null) ms.Dispose();
                    }
                }

                String psw = "";
                // A device id that is already stored is accepted without any check against the
                // limit or its password.
                if (value_pair.TryGetValue(device_id, out psw))
                {
                    comment = "00";
                    update_auth_status(device_id, "ready");
                    LogMessage("Authenticate Device_ID:'" + device_id + "'");
                    return true;
                }
                else if (number_of_devices <= value_pair.Count)
                {
                    // The list already holds number_of_devices entries or more, so a new id is
                    // refused.
                    comment = "-10";
                    update_auth_status(device_id, "notready");
                    return false;
                }
                else
                {
                    // There is room left, so the id is added with its password and the whole list
                    // is written back.
                    comment = "10";
                    update_auth_status(device_id, "ready");
                    value_pair.Add(device_id, password);
                    HF_Key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyPath + "rules", true);

                    MemoryStream ms = new MemoryStream();
                    byte[] buff = null;
                    try
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Serialize(ms, value_pair);
                        buff = ms.ToArray();
                        ms.Close();
                        // All existing chunk values are removed first, so no chunk left over from
                        // a longer earlier list stays behind to corrupt the concatenation.
                        String[] registryKeys = HF_Key1.GetValueNames();
                        foreach (String keyName in registryKeys)
                        {
                            HF_Key1.DeleteValue(keyName, false);
                        }
                        // Splits the buffer into 1024-byte values named "0", "1" and so on. A
                        // 2500-byte buffer gives two 1024-byte chunks and a 452-byte chunk "2".
                        // The loop ends when i*1024+j reaches the buffer length, here at i = 2.
                        for (int i = 0; true; i++)
                        {
                            int j;
                            byte[] part_buff;
                            if((buff.Length - i * 1024) < 1024) part_buff = new byte[buff.Length - i * 1024];
                            else part_buff = new byte[1024];
                            for (j = 0; (j < 1024) && (i * 1024 + j < buff.Length); j++) part_buff[j] = buff[i*1024+j];
                            HF_Key1.SetValue(Convert.ToString(i), part_buff, Microsoft.Win32.RegistryValueKind.Binary);
                            if (i * 1024 + j == buff.Length)
                            {
                                break;                                
                            }
                        }
                    }
                    finally
                    {
                        if (ms != null) ms.Dispose();
                    }
                    update_auth_status(device_id, "ready");
                    HF_Key1.Close();
                    return true;
                }
            }

            /// <summary>
            /// Appends one timestamped line to devicemanager.log in the executable's directory,
            /// creating the file if needed and allowing other readers while it writes.
            /// </summary>
            public void LogMessage(String message)
            {
                StreamWriter w = null;
                w = null;
                String dir = Path.GetDirectoryName(Application.ExecutablePath);
                String path = dir + "\\devicemanager.log";

                FileMode fm;
                if (File.Exists(path)) fm = FileMode.Append;
                else fm = FileMode.Create;
                

                FileStream fs = new FileStream(path, fm, FileAccess.Write, FileShare.Read);
                if (fs == null) return;
                w = new StreamWriter(fs, System.Text.Encoding.UTF8, 1024);

                if (w == null)
                    return;

                String time_of_transaction;
                DateTime toDay = DateTime.Now;
                toDay = DateTime.FromFileTime(toDay.ToFileTime());
                time_of_transaction = toDay.ToString();

                w.Write("[" + time_of_transaction + "] " + message + "\r\n");                
                w.Flush();
                w.Close();
            }
        }

    /// <summary>
    /// Loads a licence file and exposes its fields only after its layout, its duplicated header and
    /// its RSA signature have all been checked.
    /// </summary>
    public class License
    {
        Boolean license_valid = false;
        /// <summary>
        /// Files larger than this number of bytes are rejected without being parsed.
        /// </summary>
        const int MAX_LICENSE_FILE_SIZE = 1000; //FILE_MAX_SIZE(in bytes)
        
       
        private System.Security.Cryptography.RSAParameters rsaencpriv;
        private bool EncPrivPresent;
        private System.Security.Cryptography.RSAParameters rsasgnpub;
        private byte[] decript_key = new byte[] { /* placeholder */ };
        private byte[] signature_key = new byte[] { /* placeholder */ };

        String dev_num = "0";
        String sEndOfPeriod = "";
        String sStartOfPeriod = "";
        String sMode = "";
        String inventory = "false";
        String sales = "false";

        /// <summary>
        /// Any failed check returns early and leaves license_valid false. A missing file is the
        /// only open error caught here, so other I/O errors reach the caller.
        /// </summary>
        public License(String license_file_name)
        {            
            LoadAsymmetricKeys(decript_key, signature_key);
            System.IO.Stream file_license = null;
            try
            {
                file_license = File.OpenRead(license_file_name);
            }
            catch (System.IO.FileNotFoundException ex) 
            { 
                return; 
            }
            Int64 file_length = file_license.Seek(0, SeekOrigin.End);
            if (file_length > MAX_LICENSE_FILE_SIZE) return;
            char[] char_cont = new char[file_length];
            byte[] byte_cont = new byte[file_length];
            file_license.Seek(0, SeekOrigin.Begin);
            //Read the whole file
            file_license.Read(byte_cont, 0, (int)file_length);
            //Close the file
            file_license.Close();
            //Set the converter
            System.Text.ASCIIEncoding ASCII = new System.Text.ASCIIEncoding();
            string lic_cont = ASCII.GetString(byte_cont);
            // Splitting on '\n' must give exactly three parts, so the file may not end with a
            // trailing newline.
            String[] lic_strings = lic_cont.Split(new Char[] {'\n'});
            //The file has to consist for 3 strings
            if (lic_strings.Length != 3) return;
            // The second line is base64 text, cut at any NUL character. Decoded, and cut at its
            // first newline, it must equal the first line once the first line's '\r' is removed.
            lic_cont = lic_strings[1];
            int indx = lic_cont.IndexOf('\0');
            if (indx >= 0) lic_cont = lic_cont.Remove(indx);
            try
            {
                lic_cont = ASCII.GetString(System.Convert.FromBase64String(lic_cont));
            }
            catch (Exception e)
            {
                return;
            }
            indx = lic_cont.IndexOf('\n');
            if (indx >= 0) lic_cont = lic_cont.Remove(indx);
            indx = lic_strings[0].IndexOf('\r');
            if (indx >= 0) lic_strings[0] = lic_strings[0].Remove(indx);
            //Compare the secon string with the first one
            //The license file corrupted if they are not equal
            if (lic_cont != lic_strings[0]) return;
            // The third line is base64 for the encrypted and signed payload. A null result from
            // Decrypt_Bytes makes GetString throw, which is caught and leaves the licence invalid.
            lic_cont = lic_strings[2];
            indx = lic_cont.IndexOf('\0');
            if (indx >= 0) lic_cont = lic_cont.Remove(indx);
            try
            {
                lic_cont = ASCII.GetString(Decrypt_Bytes(System.Convert.FromBase64String(lic_cont)));
            }
            catch (Exception e)
            {
                return;
            }
            // At least ten tab-separated fields are required. Fields 0, 1, 2, 7, 8 and 9 are kept
            // as start, end, device count, mode, inventory and sales.
            String[] param_args = lic_cont.Split(new Char[] {'\t'});
            if (param_args.Length < 10) return;
            sStartOfPeriod = param_args[0].Trim(new char[] {'\t'});
            sEndOfPeriod = param_args[1].Trim(new char[] { '\t' });
            dev_num = param_args[2].Trim(new char[] { '\t' });
            sMode = param_args[7].Trim(new char[] { '\t' });
            inventory = param_args[8].Trim(new char[] { '\t' });
            sales = param_args[9].Trim(new char[] { '\t' });

            license_valid = true;
        }

        /// <summary>
        /// Any unknown parameter name returns "0".
        /// </summary>
        public String get_value(String parameter_name)
        {
            if (parameter_name == "DEV_NUMBER") return dev_num;
            else if (parameter_name == "END_OF_PERIOD") return sEndOfPeriod;
            else if (parameter_name == "START_OF_PERIOD") return sStartOfPeriod;
            else if (parameter_name == "MODE") return sMode;
            else if (parameter_name == "INVENTORY") return inventory;
            else if (parameter_name == "SALES") return sales;
            return "0";
        }

        /// <summary>
        /// Reads Exponent and Modulus as two serialized byte arrays. With a null pass it returns
        /// only this public part, and otherwise it decrypts the rest of the stream to get the
        /// private fields.
        /// </summary>
        private System.Security.Cryptography.RSAParameters DeserializeRSAKey(byte[] key_data, String pass)
        {
            System.Security.Cryptography.RSAParameters rsa = new System.Security.Cryptography.RSAParameters();
            using (MemoryStream ms = new MemoryStream(key_data))
            {
                BinaryFormatter bf = new BinaryFormatter();
                rsa.Exponent = (byte[])bf.Deserialize(ms);
                rsa.Modulus = (byte[])bf.Deserialize(ms);
                if (pass == null) return rsa;
                long count;
                count = ms.Length - ms.Position;
                byte[] data = new byte[count];
                count = ms.Read(data, 0, (int)count);
                // The AES-256 key is the first 32 bytes that PasswordDeriveBytes derives from the
                // password with SHA256 and no salt.
                System.Security.Cryptography.PasswordDeriveBytes pKey = new
System.Security.Cryptography.PasswordDeriveBytes(pass, null);
                pKey.HashName = "SHA256";

                System.Security.Cryptography.Rijndael alg = new System.Security.Cryptography.RijndaelManaged();
                alg.KeySize = 256;
                alg.Key = pKey.GetBytes(32); //32 bytes = 256 bits
                // The IV is all zero bytes and one block long, which is 16 bytes for Rijndael's
                // default 128-bit block.
                alg.IV = new byte[alg.BlockSize/8];
                System.Security.Cryptography.ICryptoTransform dc = alg.CreateDecryptor();
                data = dc.TransformFinalBlock(data, 0, (int)count);
                alg.Clear();
                MemoryStream buff = new MemoryStream(data,false);
                // The decrypted bytes hold six serialized arrays, which must appear in the order
                // P, Q, D, InverseQ, DP, DQ.
                rsa.P = (byte[])bf.Deserialize(buff);
                rsa.Q = (byte[])bf.Deserialize(buff);
                rsa.D = (byte[])bf.Deserialize(buff);
                rsa.InverseQ = (byte[])bf.Deserialize(buff);
                rsa.DP = (byte[])bf.Deserialize(buff);
                rsa.DQ = (byte[])bf.Deserialize(buff);
                buff.Close();
                ms.Close();
                return rsa;
            }

        }

        /// <summary>
        /// Loads the public signing key and the password-protected private decryption key. Any
        /// failure is swallowed and EncPrivPresent stays false, so Decrypt_Bytes then returns null
        /// and no licence can become valid.
        /// </summary>
        private void LoadAsymmetricKeys(byte[]decrypt_key, byte[]signature_key)
        {
            try
            {
                rsasgnpub = DeserializeRSAKey(signature_key, null);
                rsaencpriv = DeserializeRSAKey(decrypt_key, "KEY_PASSWORD_PLACEHOLDER");
                EncPrivPresent=true;
            }
            catch (Exception e)
            {
            }
        }

        private const int KeyLen = 1024; //Key length
        /// <summary>
        /// 86 bytes is the most plaintext one 1024-bit RSA block carries with OAEP padding using
        /// SHA-1: 128 - 2*20 - 2.
        /// </summary>
        private const int MaxRSABlockSize = 86;

        /// <summary>
        /// The input is a serialized string and a serialized digest name, then 128-byte RSA blocks,
        /// then a final 128-byte signature over the hash of all the decrypted blocks. It returns
        /// null when the private key is absent or the signature does not verify.
        /// </summary>
        private byte[] Decrypt_Bytes(byte[] input_stream)
        {
            if (!EncPrivPresent) return null;
            byte[] result;
            using (MemoryStream lic_data = new MemoryStream(input_stream))
            {
                String bytestr = ReadSerializedString(lic_data);

                String digest = ReadSerializedString(lic_data);
                bool signature_verified = false;

                // This stream is fixed at KeyLen bytes and cannot grow. Plaintext longer than 1024
                // bytes makes Write throw, which is caught and leads to a null result.
                MemoryStream strm = new MemoryStream(new Byte[KeyLen]);

                System.Security.Cryptography.RSACryptoServiceProvider rRSA = new System.Security.Cryptography.RSACryptoServiceProvider(KeyLen);

                System.Security.Cryptography.RSAParameters par = new System.Security.Cryptography.RSAParameters();
                // The stored key parts are copied into a fresh parameter set before import.
                par.D = (byte[])rsaencpriv.D.Clone();
                par.DP = (byte[])rsaencpriv.DP.Clone();
                par.DQ = (byte[])rsaencpriv.DQ.Clone();
                par.Exponent = (byte[])rsaencpriv.Exponent.Clone();
                par.InverseQ = (byte[])rsaencpriv.InverseQ.Clone();
                par.Modulus = (byte[])rsaencpriv.Modulus.Clone();
                par.P = (byte[])rsaencpriv.P.Clone();
                par.Q = (byte[])rsaencpriv.Q.Clone();
                rRSA.ImportParameters(par);

                byte[] aBytes = new Byte[128];
                byte[] aDecryptBytes = new Byte[MaxRSABlockSize];

                System.Security.Cryptography.HashAlgorithm sha1;
                // The digest name chooses the hash, and any name other than "MD5" uses SHA-1. The
                // same name is passed to the signature check.
                if (digest == "MD5")
                {
                    sha1 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                }
                else
                {
                    sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                }
                sha1.Initialize();

                try
                {
                    // The loop stops while exactly 128 bytes remain, so the last block is kept for
                    // the signature. For 5 * 128 input bytes after the headers, four blocks are
                    // decrypted.
                    while (lic_data.Position < lic_data.Length - 128)
                    {
                        lic_data.Read(aBytes, 0, 128);
                        // The true argument selects OAEP padding, so each decrypted block is at
                        // most 86 bytes long.
                        byte[] aDecBytes = rRSA.Decrypt(aBytes, true);
                        sha1.TransformBlock(aDecBytes, 0, aDecBytes.Length, aDecryptBytes, 0);
                        strm.Write(aDecBytes, 0, aDecBytes.Length);
                    }
                    aDecryptBytes = new Byte[0];


                    aDecryptBytes = sha1.TransformFinalBlock(aDecryptBytes, 0, 0);

                    par = new System.Security.Cryptography.RSAParameters();
                    par.Exponent = (byte[])rsasgnpub.Exponent.Clone();
                    par.Modulus = (byte[])rsasgnpub.Modulus.Clone();
                    // The decryption key is swapped for the public signing key before
                    // verification.
                    rRSA.ImportParameters(par);
                    System.Security.Cryptography.AsymmetricSignatureDeformatter rsaVerify = new
                    System.Security.Cryptography.RSAPKCS1SignatureDeformatter(rRSA);
                    Byte[] buffer = aBytes;
                    lic_data.Read(buffer, 0, buffer.Length);
                    rsaVerify.SetHashAlgorithm(digest);
                    signature_verified = rsaVerify.VerifySignature(sha1.Hash, buffer);
                }
                catch (Exception e)
                {
                };
                if (!signature_verified)
                {
                    strm.Close();
                    lic_data.Close();
                    return null;
                }
                // ToArray returns all KeyLen bytes, so the text is followed by zero bytes up to
                // 1024.
                result = strm.ToArray();
                strm.Close();
                lic_data.Close();
            }
            return result;
        }

        /// <summary>
        /// Reads one string in the binary-formatter record layout: a header record of type 0 with a
        /// 16-byte body, a string record of type 6 with an object id, and an end record of type 11.
        /// It throws InvalidDataException when any record type differs.
        /// </summary>
        private static String ReadSerializedString(Stream s)
        {
            BinaryReader r = new BinaryReader(s, System.Text.Encoding.UTF8);
            if (r.ReadByte() != 0) throw new InvalidDataException();
            r.ReadBytes(16);
            if (r.ReadByte() != 6) throw new InvalidDataException();
            r.ReadInt32();
            String value = r.ReadString();
            if (r.ReadByte() != 11) throw new InvalidDataException();
            return value;
        }
        
        /// <summary>
        /// True only if the constructor passed every check.
        /// </summary>
        public bool valid()
        {
            return license_valid;
        }
    }
    /// <summary>
    /// Authenticate runs a check and records its code, and GetStatus returns that code, so
    /// GetStatus is meaningful only after Authenticate.
    /// </summary>
    interface IRule
    {
        bool Authenticate();
        int GetStatus();
    }
    
}
