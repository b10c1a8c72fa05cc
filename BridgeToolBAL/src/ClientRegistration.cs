/*
 * Reads a MAC-derived string from the local machine registry and gets the MAC address of this
 * machine's first IP-enabled network adapter through WMI, either as plain text or as an uppercase
 * hex MD5 digest.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;

namespace BridgeTool.BAL
{
    public class ClientRegistration
    {
        const string keyPath = @"Software\BRAROZO\BridgeTool";
        public static string GetRegistryValues()
        {
            // Opens the key read-only under HKEY_LOCAL_MACHINE.
            Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
            string strValue = (string)rKey.GetValue("MacAddress");
            return strValue;
        }
        public static string GetMacAddress(bool encrypt)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            StringBuilder SB = new StringBuilder();
            
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress=string.Empty;
            string MacNo = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                // Once a MAC is found the loop breaks, so this check only passes on the first
                // match.
                if (MacNo == string.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        MacNo = mo["MacAddress"].ToString();
                        break;
                    }
                }
                mo.Dispose();
            }            
            // With encrypt, an empty MacNo still hashes, giving the MD5 of zero bytes.
            if (encrypt)
            {
                byte[] mac = System.Text.Encoding.UTF8.GetBytes(MacNo);
                mac = md5.ComputeHash(mac);
                foreach (byte B in mac)
                {
                    // Each byte becomes two uppercase hex digits, e.g. 0x0a gives "0A", so 16
                    // digest bytes yield 32 characters.
                    SB.Append(B.ToString("x2").ToUpper());
                }
                MACAddress = SB.ToString();
            }
            else
              MACAddress = MacNo;

            return MACAddress;
        }
    }

    /// <summary>
    /// The shown methods read "MacAddress" by a string literal, not through this enum.
    /// </summary>
    public enum MyRegKeys
    {
        MacAdrress, 
        RegistryKey,
        ExcelKey,
        Value,
        LastUsed,
        DateDiff,
        HourDiff,
        RegisteredTo
    }
}
