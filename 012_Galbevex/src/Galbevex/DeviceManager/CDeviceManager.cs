using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galbevex.DeviceManager
{
    /// <summary>
    /// Evaluation state of an installation without a licence file. The evaluation start date is the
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
            String regPath = (System.IntPtr.Size == 8) ? "Software\\Wow6432Node\\Galbevex Group\\TorteNia\\" : "Software\\Galbevex Group\\TorteNia\\";
            Microsoft.Win32.RegistryKey HF_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath);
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
    }
}
