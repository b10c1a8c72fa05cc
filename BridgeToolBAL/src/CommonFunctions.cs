/*
 * Static helpers for machine identification, registry-stored settings and process control. A
 * setting is written by optionally hashing it (MacAdrress only), encrypting it through
 * EncryptDecrypt, then Base64-encoding its ASCII bytes under a fixed Software subkey. Reading
 * reverses the Base64 and decryption steps. The registry root is static state shared by every read
 * and write: SetRegistryRoot sets it directly, and GetRegistryValues falls back to
 * FindRegistryRoot when it is unset. Value is encrypted with the stored RegistryKey setting, so
 * RegistryKey must be written before Value can be read back.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.Diagnostics;
using BridgeTool.BO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BridgeTool.BAL
{
    public class CommonFunctions
    {
        /// <summary>
        /// Win32 import that returns the id of the thread owning the window and writes that
        /// window's process id into lpdwProcessId.
        /// </summary>
        [DllImport("user32")]
        public static extern int GetWindowThreadProcessId(int hwnd, ref int lpdwProcessId);

        /// <summary>
        /// Maps each MyRegKeys member to the registry value name it is stored under. An unlisted
        /// member yields null, which the registry API treats as the key's default, unnamed value.
        /// </summary>
        private static String GetMyRegistryKey(MyRegKeys key)
        {
            switch(key)
            {
                case MyRegKeys.MacAdrress:
                    return "Key_MA";
                case MyRegKeys.RegistryKey:
                    return "Key_R";
                case MyRegKeys.ExcelKey:
                    return "Key_PK";
                case MyRegKeys.RegisteredTo:
                    return "RegisteredTo";
                case MyRegKeys.Value:
                    return "Key_Vl";
                case MyRegKeys.LastUsed:
                    return "Key_l";
                case MyRegKeys.DateDiff:
                    return "Key_di";
                case MyRegKeys.HourDiff:
                    return "Key_t";
                default:
                    return null; 
                    
            }
        }
        /// <summary>
        /// Returns the MD5 digest of encKey's UTF-8 bytes as 32 uppercase hex characters, two per
        /// byte. For example, byte 0x0a becomes "0A". A null encKey throws from GetBytes.
        /// </summary>
        public static String GenerateMD5Hash(String encKey)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(encKey);
            data = x.ComputeHash(data);
            StringBuilder ret = new StringBuilder(); 
            foreach (byte b in data)
            {
                
                ret.Append(b.ToString("x2").ToUpper());
            }
            return ret.ToString(); 
        }
        /// <summary>
        /// Keeps the ProcessorId of the last Win32_Processor that WMI enumerates, so only one id
        /// survives on a multi-processor machine. Any failure is swallowed and returns whatever id
        /// was held at that point, starting from the empty string. getHashed replaces the id with
        /// its MD5 hex string.
        /// </summary>
        public static String GetProcessorID(Boolean getHashed)
        {
            string id = "";
            try
            {
                string sSQL = "SELECT ProcessorId FROM Win32_Processor";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(sSQL);
                ManagementObjectCollection searcherOutput = searcher.Get();

                foreach (ManagementObject I in searcherOutput)
                {
                    id = (string)I["ProcessorId"];
                }
                if (getHashed)
                {
                    id = GenerateMD5Hash(id);
                }
            }
            catch
            {

            }
            return id;

        }
        /// <summary>
        /// Null until SetRegistryRoot or a successful FindRegistryRoot assigns it.
        /// </summary>
        static RegistryKey baseRegKey = null;
        /// <summary>
        /// Any other string, including null, selects LocalMachine.
        /// </summary>
        public static void SetRegistryRoot(String regType)
        {
            if (regType == "CurrentUser")
                baseRegKey = Registry.CurrentUser;
            else
                baseRegKey = Registry.LocalMachine;
        }
        /// <summary>
        /// baseRegKey must already be set, or CreateSubKey is called on null. MacAdrress is hashed
        /// before it is encrypted, so its stored form can be compared with a new hash but never
        /// recovered. A null value skips encryption and encoding and reaches SetValue as null,
        /// which the registry API rejects with an exception.
        /// </summary>
        public static void SetRegistryValue(MyRegKeys key, String value)
        {
            RegistryKey softwareKey = baseRegKey.CreateSubKey(@"Software\BRAROZO\BridgeTool");
            if (key == MyRegKeys.MacAdrress)
            {
                value = GenerateMD5Hash(value);
                
            }
            if (value != null)
            {

                // Value is encrypted with the decrypted RegistryKey setting as its key. Every
                // other key uses EncryptDecrypt's one-argument form.
                if (key == MyRegKeys.Value)
                    value = EncryptDecrypt.Encrypt(value, GetRegistryValues(MyRegKeys.RegistryKey));
                else
                    value = EncryptDecrypt.Encrypt(value);
            }
            value = EncodeString(value);
            softwareKey.SetValue(GetMyRegistryKey(key), value);
            
        }
        /// <summary>
        /// Chooses CurrentUser when its subkey exists with at least four values. LocalMachine is
        /// checked only when the CurrentUser subkey is missing altogether, so a CurrentUser subkey
        /// with fewer than four values leaves baseRegKey null.
        /// </summary>
        private static void FindRegistryRoot()
        {
            if (Registry.CurrentUser.OpenSubKey(@"Software\BRAROZO\BridgeTool") != null)
            {
                if (Registry.CurrentUser.OpenSubKey(@"Software\BRAROZO\BridgeTool").ValueCount >= 4)
                {
                    baseRegKey = Registry.CurrentUser;
                }
            }
            else
            {
                if (Registry.LocalMachine.OpenSubKey(@"Software\BRAROZO\BridgeTool") != null)
                {
                    if (Registry.LocalMachine.OpenSubKey(@"Software\BRAROZO\BridgeTool").ValueCount >= 4)
                    {
                        baseRegKey = Registry.LocalMachine;
                    }
                }
            }
            
        }
        /// <summary>
        /// Returns null when no root is found or when the subkey or named value is missing.
        /// Otherwise it Base64-decodes and then decrypts, the reverse of SetRegistryValue. Reading
        /// Value recurses once to fetch RegistryKey as its decryption key.
        /// </summary>
        public static String GetRegistryValues(MyRegKeys key)
        {
            if (baseRegKey == null)
            {
                FindRegistryRoot();
            }
            if (baseRegKey == null)
                return null;
                        
            RegistryKey myReg = baseRegKey.OpenSubKey(@"Software\BRAROZO\BridgeTool");

            String value = "";
            if (myReg != null)
                value = (String)myReg.GetValue(GetMyRegistryKey(key));
            else
                value = null;
            value = DecodeString(value);
            if (value != null)
            {

                if (key == MyRegKeys.Value)
                    value = EncryptDecrypt.Decrypt(value, GetRegistryValues(MyRegKeys.RegistryKey));
                else
                    value = EncryptDecrypt.Decrypt(value);
            }
            return value;
        }
        private static String EncodeString(String pass)
        {
            if (pass == null)
                return null;
            string valueTrimmed = pass.Trim();
            string encodedString = Convert.ToBase64String(Encoding.ASCII.GetBytes(valueTrimmed));

            return encodedString;
        }
        /// <summary>
        /// Text that is not valid Base64 makes FromBase64String throw, and GetRegistryValues does
        /// not catch it.
        /// </summary>
        private static String DecodeString(String pass)
        {
            if (pass == null)
                return null;
            string valueTrimmed = pass.Trim();
            string decodedString = Encoding.ASCII.GetString(Convert.FromBase64String(valueTrimmed));
            return decodedString;
        }
        /// <summary>
        /// The loop breaks on the first adapter configuration whether or not it is IP-enabled. If
        /// that one is not enabled, the result is the empty string, or its MD5 hash when encrypt is
        /// set.
        /// </summary>
        private static String GetMacAddress(Boolean encrypt)
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection network = mc.GetInstances();
            string address = string.Empty;
            string tempAddress = string.Empty;
            foreach (ManagementObject mo in network)
            {
                if (tempAddress == string.Empty)
                {
                    if ((bool)mo["IPEnabled"])
                         tempAddress = mo["MacAddress"].ToString();
                    break; 
                }
                mo.Dispose(); 

            }
            if (encrypt)
            {
                address = GenerateMD5Hash(tempAddress);
            }
            else
                address = tempAddress;
            return address;
        }

        /// <summary>
        /// An id with no running process, or a kill that fails, is swallowed, so the caller gets no
        /// signal either way.
        /// </summary>
        public static void KillProcess(Int32 processId)
        {
            try
            {
                Process p = Process.GetProcessById(processId); 
                if (p != null)
                    p.Kill(); 
            }
            catch (Exception)
            {
            }
        }
    }
}
