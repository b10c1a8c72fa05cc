/*
 * Stores and checks a per-product registration record under the local machine registry hive.
 * SetRegistryEntry encrypts six values with EncryptDecrypt and writes them to one subkey, and the
 * six getters read them back and decrypt them. IsClientValid reads all six values and runs a fixed
 * sequence of checks: all present, same processor, not expired, key hash matches, expiry close. It
 * returns a RegisterCheck that holds the result and a message. The stored "ma" value must be the
 * hashed processor id from GetMacAddress(true), because that is the form IsClientValid compares
 * against.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;

namespace ClientReg
{
    public class ClientReg
    {
        
        /// <summary>
        /// Every instance works only on the subkey built from product_name, so each product keeps
        /// its own values.
        /// </summary>
        public ClientReg(string product_name)
        {
            keypath = @"Software\BRAROZO\"+product_name; 
        }

        /// <summary>
        /// The path is relative to Registry.LocalMachine, and every setter and getter opens this
        /// same path.
        /// </summary>
        private string keypath = "";
       
        /// <summary>
        /// Despite its name, this reads the ProcessorId of the first Win32_Processor instance that
        /// has one. With hash set, it returns the 32-character uppercase MD5 hex of that id. If no
        /// instance yields an id, the id stays empty.
        /// </summary>
        public string GetMacAddress(bool hash)
        {

            System.Management.ManagementClass oMClass = new System.Management.ManagementClass("Win32_Processor");
            System.Management.ManagementObjectCollection colMObj = oMClass.GetInstances();

            string sMacAddress = string.Empty;
            string id = "";

            foreach (System.Management.ManagementObject objMO in colMObj)
            {
                if (id == string.Empty)
                {
                    // If an instance has no ProcessorId value, ToString throws, the exception is
                    // swallowed and the loop moves on to the next instance. The break stops the
                    // loop at the first id that is read.
                    try
                    {
                        id = objMO.Properties["ProcessorId"].Value.ToString();
                        break;
                    }
                    catch
                    {
                    }

                }
                objMO.Dispose();
            }

            if (hash)
            {
                sMacAddress = EncryptDecrypt.GetMD5Hash(id);
            }
            else
                sMacAddress = id;

            return sMacAddress;
        }

        /// <summary>
        /// Each argument is encrypted to base64 before it is written, and a null or empty argument
        /// is stored as "". Any exception, such as missing rights to write the key, makes the
        /// method return false. Values written before the failure stay in the registry.
        /// </summary>
        public bool SetRegistryEntry(string mcaddress, string Key, string endDate, string installDate, string regmailid, string product_id)
        {
            try
            {
                // CreateSubKey opens the key if it already exists, so calling this again
                // overwrites the earlier values.
                RegistryKey registrykey = Registry.LocalMachine.CreateSubKey(keypath);
                registrykey.SetValue("ma", EncryptDecrypt.Encrypt(mcaddress));
                registrykey.SetValue("ki", EncryptDecrypt.Encrypt(Key));
                registrykey.SetValue("ed", EncryptDecrypt.Encrypt(endDate));
                registrykey.SetValue("id", EncryptDecrypt.Encrypt(installDate));
                registrykey.SetValue("reid", EncryptDecrypt.Encrypt(regmailid));
                registrykey.SetValue("pdid", EncryptDecrypt.Encrypt(product_id));
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns null when the subkey or the value is missing, because OpenSubKey or GetValue
        /// then gives null and the ToString call throws. It also returns null when the stored text
        /// is not valid base64 or does not decrypt. A stored "" decrypts back to "". The other
        /// getters follow the same pattern.
        /// </summary>
        public string GetRegistryEntryMa()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("ma").ToString());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The value "ki" holds the uppercase MD5 hex that ValidateKey compares against.
        /// </summary>
        public string GetRegistryEntryKi()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("ki").ToString());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The value "ed" holds the end date as text. IsClientValid parses it with
        /// Convert.ToDateTime and also matches it against the dd-MMM-yyyy format.
        /// </summary>
        public string GetRegistryEntryEndDt()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("ed").ToString());
            }
            catch
            {
                return null;
            }
        }

        public string GetRegistryEntryInstDt()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("id").ToString());
            }
            catch
            {
                return null;
            }
        }

        public string GetRegistryEntryInstReid()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("reid").ToString());
            }
            catch
            {
                return null;
            }
        }

        public string GetRegistryEntryProductid()
        {
            try
            {
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(keypath);
                return EncryptDecrypt.Decrypt(registrykey.GetValue("pdid").ToString());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts the key if it equals the MD5 of a fixed prefix, the stored registration id, the
        /// product id and a fixed suffix, or the MD5 of the prefix, regMailId and the suffix. The
        /// comparison is case-sensitive and GetMD5Hash produces uppercase output, so the stored key
        /// must be uppercase. A null stored key matches neither hash, so the result is false.
        /// </summary>
        public bool ValidateKey(string regMailId)
        {
            string key = GetRegistryEntryKi();
            string key1 = "KEY_PREFIX_PLACEHOLDER" + GetRegistryEntryInstReid() + GetRegistryEntryProductid() + "KEY_SUFFIX_PLACEHOLDER";
            string key2 = "KEY_PREFIX_PLACEHOLDER" + regMailId + "KEY_SUFFIX_PLACEHOLDER";
            if (EncryptDecrypt.GetMD5Hash(key1) == key || EncryptDecrypt.GetMD5Hash(key2)==key)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first one that fails returns its message. Any
        /// exception, such as an end date that cannot be parsed, ends in the generic invalid result
        /// in the catch block.
        /// </summary>
        public RegisterCheck IsClientValid()
        {
            try
            {
                string productid = GetRegistryEntryProductid();
                string reid = GetRegistryEntryInstReid();
                string endDt = GetRegistryEntryEndDt();
                string instDt = GetRegistryEntryInstDt();
                string mcaddress = GetRegistryEntryMa();
                string clsKey = GetRegistryEntryKi();
                RegisterCheck regch = new RegisterCheck();

                // The getters return null on failure and "" for stored empty values, so both count
                // as missing.
                if (reid == "" || endDt == "" || instDt == "" || mcaddress == "" || clsKey == "" || productid == ""
                    || reid == null || endDt == null || instDt == null || mcaddress == null || clsKey == null || productid == null)
                {
                    regch.isValid = false;
                    regch.Message = "Registration Invalid. Please register again using iDEAL Registration Client";
                    return regch;
                }

                // This works only because "ma" is expected to hold the hashed form.
                if (GetMacAddress(true) != mcaddress)
                {
                    regch.isValid = false;
                    regch.Message = "Registration Invalid for this machine. Please contact iDEAL Help Desk to renew registration";
                    return regch;
                }

                // The end date parses to midnight at the start of that day, so adding one day
                // keeps the registration valid through the whole end date. For example, at 23:00
                // on the end date, Now is still earlier than end plus one day.
                if (Convert.ToDateTime(endDt).AddDays(1) < DateTime.Now)
                {
                    regch.isValid = false;
                    regch.Message = "Registration has expired on " + endDt + " . Please contact iDEAL Help Desk to renew registration";
                    return regch;

                }

                // The stored registration id is passed as regMailId, so the second branch of
                // ValidateKey hashes that same id without the product id.
                if (!ValidateKey(reid))
                {
                    regch.isValid = false;
                    regch.Message = "Registration Key Invalid. Please contact iDEAL Help Desk to renew registration";
                    return regch;
                }

                // The warning window runs from 10 days before the end date's midnight up to that
                // midnight. During the end date itself, the code falls through to the plain valid
                // result.
                if (DateTime.Now >= Convert.ToDateTime(endDt).AddDays(-10) && DateTime.Now < Convert.ToDateTime(endDt))
                {
                    int diff = 0;
                    // Counts days by stepping forward from now until the date, formatted with the
                    // current culture, equals the stored text. The count is capped at 11 when the
                    // formats never match. For example, three days before the end, dt takes the
                    // values now, +1 and +2, diff rises to 3, and at +3 the date matches.
                    for (DateTime dt = DateTime.Now; dt.ToString("dd-MMM-yyyy") != endDt; dt = dt.AddDays(1))
                    {
                        if (diff < 11)
                            diff = diff + 1;
                        else
                            break;
                    }
                    regch.isValid = true;
                    regch.Message = "Registration will expire in " + diff + " days. Please contact iDEAL Help Desk to renew registration";
                    return regch;
                }
                else
                {
                    regch.isValid = true;
                    regch.Message = "";
                    return regch;
                }


            }
            catch
            {
                RegisterCheck regch = new RegisterCheck();
                regch.isValid = false;
                regch.Message = "Registration Invalid. Please contact iDEAL Help Desk to renew registration";
                return regch; ;
            }

        }
        
        




    }

    /// <summary>
    /// IsClientValid always sets both fields together, and an empty Message means valid with
    /// nothing to report.
    /// </summary>
    public class RegisterCheck
    {
        public bool isValid;
        public string Message;
    }
    /// <summary>
    /// Uses TripleDES with a key and IV derived from a fixed password. Text is handled as UTF-16
    /// and carried as base64.
    /// </summary>
    public  class EncryptDecrypt
    {
        /// <summary>
        /// Every string overload derives its key from this value, so changing it makes existing
        /// registry values impossible to decrypt.
        /// </summary>
        private static string password = @"PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Close flushes the final padded block, so ms.ToArray must come after it. Output is a
        /// multiple of 8 bytes: a 10-character string gives 20 UTF-16 bytes, which pad to 24 bytes
        /// and 32 base64 characters.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            System.Security.Cryptography.TripleDES alg = System.Security.Cryptography.TripleDES.Create();
            alg.Key = Key;
            alg.IV = IV;
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                alg.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);

            cs.Write(clearData, 0, clearData.Length);
            cs.Close();

            byte[] encryptedData = ms.ToArray();
            return (encryptedData);
        }

        public static string Encrypt(string clearText)
        {

            // Mapping empty input to "" matches Decrypt, so an empty value survives the round
            // trip.
            if (clearText == "" || clearText == null)
                return "";

            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(password,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            // The 24 key bytes are drawn before the 8 IV bytes from the same generator, and
            // Decrypt must draw them in the same order.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(24), pdb.GetBytes(8));
            return Convert.ToBase64String(encryptedData);


        }

        /// <summary>
        /// Values encrypted here can be decrypted only by Decrypt(string, string) with the same
        /// pass.
        /// </summary>
        public static string Encrypt(string clearText, string pass)
        {
            if (clearText == "" || clearText == null)
                return "";

            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(password+pass,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(24), pdb.GetBytes(8));
            return Convert.ToBase64String(encryptedData);

        }

        /// <summary>
        /// Close throws when the final padding is invalid, for example after a wrong key. The
        /// registry getters catch this and return null.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            System.Security.Cryptography.TripleDES alg = System.Security.Cryptography.TripleDES.Create();
            alg.Key = Key;
            alg.IV = IV;
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                alg.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();

            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        public static string Decrypt(string cipherText)
        {
            if (cipherText == "" || cipherText == null)
                return "";

            // Throws FormatException on text that is not base64.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(password,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(24), pdb.GetBytes(8));

            // This must use the same Unicode encoding as Encrypt, or the text comes back garbled.
            return System.Text.Encoding.Unicode.GetString(decryptedData);

        }

        public static string Decrypt(string cipherText,string pass)
        {
            if (cipherText == "" || cipherText == null)
                return "";

            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(password + pass,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(24), pdb.GetBytes(8));

            return System.Text.Encoding.Unicode.GetString(decryptedData);

        }

        /// <summary>
        /// Hashes the UTF-8 bytes and turns the 16-byte digest into 32 uppercase hex characters.
        /// Both the key check and the processor check compare against this exact format.
        /// </summary>
        public static string GetMD5Hash(string value)
        {
            StringBuilder hash = new StringBuilder();
            System.Security.Cryptography.MD5CryptoServiceProvider md5Provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            bytes = md5Provider.ComputeHash(bytes);

            foreach (byte b in bytes)
            {
                hash.Append(b.ToString("x2").ToUpper());
            }

            return hash.ToString();
        }
    }
}
