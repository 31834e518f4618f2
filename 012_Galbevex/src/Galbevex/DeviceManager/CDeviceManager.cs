using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galbevex.DeviceManager
{
    /// <summary>
    /// The devices registered by Rule_Devices (Authentication.cs): a serialized Dictionary of device id and
    /// name kept in 1 KB binary values "0", "1", ... under the registry key ...\TorteNia\rules, and the
    /// evaluation state of an installation without a licence file. The evaluation start date is the
    /// registry value "policy" that Rule_Evaluation (Authentication.cs) keeps; the period is 30 days.
    /// </summary>
    public class CDeviceManager
    {
        /// <summary>
        /// Days left in the evaluation period: -1 when no evaluation key is defined or the
        /// evaluation has not started yet (a full period), 0 when it has expired.
        /// </summary>
        public static int GetEvaluationDays()
        {
            Microsoft.Win32.RegistryKey HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath());
            if (HF_Key == null)
                return -1;
            byte[] buff = HF_Key.GetValue("policy", null, Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames) as byte[];
            HF_Key.Close();
            if (buff == null || buff.Length == 0)
                return -1;
            DateTime last_date;
            using (MemoryStream ms = new MemoryStream(buff))
            {
                last_date = (DateTime)new BinaryFormatter().Deserialize(ms);
            }
            if (last_date.CompareTo(new DateTime(2001, 12, 20)) == 0)
                return -1;
            int days = (last_date.AddDays(30) - DateTime.Today).Days;
            return days > 0 ? days : 0;
        }

        /// <summary>
        /// The registered devices as device id, name, device id, name ... in registration order.
        /// </summary>
        public ArrayList GetDevicesFullInfo()
        {
            ArrayList list = new ArrayList();
            foreach (KeyValuePair<String, String> pair in ReadDevices())
            {
                list.Add(pair.Key);
                list.Add(pair.Value);
            }
            return list;
        }

        /// <summary>
        /// Replaces the registered devices by the pairs device id, name of the list; an empty id ends it.
        /// </summary>
        public bool SaveDevices(ArrayList list)
        {
            Dictionary<String, String> value_pair = new Dictionary<String, String>();
            for (int i = 0; i + 1 < list.Count; i += 2)
            {
                String device_id = Convert.ToString(list[i]);
                if (String.IsNullOrEmpty(device_id)) break;
                value_pair[device_id] = Convert.ToString(list[i + 1]);
            }
            try
            {
                byte[] buff;
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, value_pair);
                    buff = ms.ToArray();
                }
                Microsoft.Win32.RegistryKey HF_Key1 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegistryPath() + "rules");
                foreach (String keyName in HF_Key1.GetValueNames())
                {
                    HF_Key1.DeleteValue(keyName, false);
                }
                for (int i = 0; i == 0 || i * 1024 < buff.Length; i++)
                {
                    byte[] part_buff = new byte[Math.Min(1024, buff.Length - i * 1024)];
                    Array.Copy(buff, i * 1024, part_buff, 0, part_buff.Length);
                    HF_Key1.SetValue(Convert.ToString(i), part_buff, Microsoft.Win32.RegistryValueKind.Binary);
                }
                HF_Key1.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Dictionary<String, String> ReadDevices()
        {
            Microsoft.Win32.RegistryKey HF_Key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath() + "rules");
            if (HF_Key1 == null)
                return new Dictionary<String, String>();
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buff;
                for (int i = 0; (buff = HF_Key1.GetValue(Convert.ToString(i), null, Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames) as byte[]) != null; i++)
                {
                    ms.Write(buff, 0, buff.Length);
                }
                HF_Key1.Close();
                if (ms.Length == 0)
                    return new Dictionary<String, String>();
                ms.Seek(0, SeekOrigin.Begin);
                return (Dictionary<String, String>)new BinaryFormatter().Deserialize(ms);
            }
        }

        private static String RegistryPath()
        {
            return (System.IntPtr.Size == 8) ? "Software\\Wow6432Node\\Galbevex Group\\TorteNia\\" : "Software\\Galbevex Group\\TorteNia\\";
        }
    }
}
