/*
 * Turns strings into Base64 TripleDES ciphertext and back, deriving a 24-byte key and an 8-byte IV
 * from a static secret through PasswordDeriveBytes, optionally with a caller-supplied pass
 * appended to it. The string overloads convert text to UTF-16 bytes, derive the key material and
 * hand off to the byte-array Encrypt or Decrypt, which push the data through a CryptoStream into a
 * MemoryStream. A string encrypted with one pass can only be read back by a Decrypt given the same
 * pass, because the derived key and IV depend on the joined secret. Empty or null text
 * short-circuits to an empty string in both directions.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace BridgeTool.BO
{
    public class EncryptDecrypt
    {
         /// <summary>
         /// Every string overload derives its key from this value, and Decrypt rebuilds the key and
         /// IV from it in the same way. Changing it makes every previously stored ciphertext
         /// undecryptable.
         /// </summary>
         static string password = @"PASSWORD_PLACEHOLDER";

        #region Data Content Encryption/Decryption
        /// <summary>
        /// Needs a Key of a length TripleDES accepts (the string overloads always pass 24 bytes)
        /// and an 8-byte IV matching the block size. It runs in the algorithm's default CBC mode
        /// with PKCS7 padding, so the output is always the next multiple of 8 above the input
        /// length: 6 input bytes become 8, and 8 input bytes become 16.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            // Create a MemoryStream that is going to accept the
            // encrypted bytes
            MemoryStream ms = new MemoryStream();

            // Create a symmetric algorithm.
            TripleDES alg = TripleDES.Create(); ;

            // Now set the key and the IV.
            alg.Key = Key;
            alg.IV = IV;

            // Create a CryptoStream through which we are going to be
            // pumping our data.
            // CryptoStreamMode.Write means that we are going to be
            // writing data to the stream and the output will be written
            // in the MemoryStream we have provided.
            CryptoStream cs = new CryptoStream(ms,
               alg.CreateEncryptor(), CryptoStreamMode.Write);

            // Write the data and make it do the encryption 
            cs.Write(clearData, 0, clearData.Length);

            // Close the crypto stream (or do FlushFinalBlock). 
            // This will tell it that we have done our encryption and
            // there is no more data coming in, 
            // and it is now a good time to apply the padding and 
            // finalize the encryption process.
            cs.Close();

            // Now get the encrypted data from the MemoryStream.
            // Some people make a mistake of using GetBuffer() here,
            // which is not the right way.
            byte[] encryptedData = ms.ToArray();

            return encryptedData;
        }

        /// <summary>
        /// To Encrypt a plain text
        /// </summary>
        /// <param name="clearText"></param>
        /// <returns></returns>
        public static string Encrypt(string clearText)
        {
            // Null and empty both return an empty string rather than ciphertext, so Decrypt later
            // sees the same empty value and returns it unchanged; whitespace-only text is still
            // encrypted. The key is the first 24 bytes of the derived stream and the IV the next
            // 8, because each GetBytes call continues where the previous one stopped. Decrypt
            // repeats the same two calls in the same order to get an identical pair. Example:
            // "abc" is 6 UTF-16 bytes, pads to one 8-byte block, and Base64 turns those 8 bytes
            // into 12 characters.
            if ((clearText == "") || (clearText == null))
                return "";
            // First we need to turn the input string into a byte array.
            byte[] clearBytes =
                System.Text.Encoding.Unicode.GetBytes(clearText);


            // Then, we need to turn the password into Key and IV
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            // Now get the key/IV and do the encryption using the
            // function that accepts byte arrays.
            // If you are using DES/TripleDES/RC2 the block size is
            // 8 bytes and so should be the IV size.
            // You can also read KeySize/BlockSize properties off the 
            // algorithm to find out the sizes.

            byte[] encryptedBytes = Encrypt(clearBytes,
                pdb.GetBytes(24), pdb.GetBytes(8));

            // Now we need to turn the resulting byte array into a string.
            // A common mistake would be to use an Encoding class for that.
            // It does not work, because not all byte values can be
            // represented by characters.
            // We are going to be using Base64 encoding that is designed
            // exactly for what we are trying to do.
            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// To Encrypt a string with lot of keys
        /// </summary>
        /// <param name="clearText"></param>
        /// <returns></returns>
        public static string Encrypt(string clearText, string pass)
        {
            // Works like the single-argument overload, except that pass is appended to the static
            // secret before derivation. String concatenation treats null as empty, so
            // Encrypt(text, null), Encrypt(text, "") and Encrypt(text) all produce identical
            // ciphertext. Example: "abcd" is 8 UTF-16 bytes; padding adds a full block for 16
            // bytes of ciphertext, which Base64 renders as 24 characters.
            if ((clearText == "") || (clearText == null))
                return "";
            // First we need to turn the input string into a byte array.
            byte[] clearBytes =
                System.Text.Encoding.Unicode.GetBytes(clearText);


            // Then, we need to turn the password into Key and IV
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password+pass,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            // Now get the key/IV and do the encryption using the
            // function that accepts byte arrays.
            // If you are using DES/TripleDES/RC2 the block size is
            // 8 bytes and so should be the IV size.
            // You can also read KeySize/BlockSize properties off the 
            // algorithm to find out the sizes.


            byte[] encryptedBytes = Encrypt(clearBytes,
                pdb.GetBytes(24), pdb.GetBytes(8));

            // Now we need to turn the resulting byte array into a string.
            // A common mistake would be to use an Encoding class for that.
            // It does not work, because not all byte values can be
            // represented by characters.
            // We are going to be using Base64 encoding that is designed
            // exactly for what we are trying to do.
            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// Inverse of the byte-array Encrypt. It needs the same Key and IV that produced
        /// cipherData, whose length must be a multiple of 8. The result is shorter than the input
        /// by the padding that is stripped when the stream is closed.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData,
            byte[] Key, byte[] IV)
        {
            // Create a MemoryStream.
            MemoryStream ms = new MemoryStream();

            // Create a symmetric algorithm. 
            TripleDES alg = TripleDES.Create(); ;

            // Now set the key and the IV.
            // We need the IV (Initialization Vector) because
            // the algorithm is operating in its default 
            // mode called CBC (Cipher Block Chaining).
            // The IV is XORed with the first block (8 byte) 
            // of the data before it is encrypted, and then each
            // encrypted block is XORed with the follwoing block
            // of plaintext.
            // This is done to make encryption more secure.
            // There is also a mode called ECB which does not need an IV,
            // but it is much less secure.
            alg.Key = Key;
            alg.IV = IV;

            // Create a CryptoStream through which we are going to be
            // pumping our data. 
            // CryptoStreamMode.Write means that we are going to be
            // writing data to the stream 
            // and the output will be written in the MemoryStream
            // we have provided.
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateDecryptor(), CryptoStreamMode.Write);

            // Write the data and make it do the decryption 
            cs.Write(cipherData, 0, cipherData.Length);

            // Close the crypto stream (or do FlushFinalBlock). 
            // This will tell it that we have done our decryption
            // and there is no more data coming in, 
            // and it is now a good time to remove the padding
            // and finalize the decryption process.
            cs.Close();

            // Now get the decrypted data from the MemoryStream. 
            // Some people make a mistake of using GetBuffer() here,
            // which is not the right way.
            byte[] decryptedData = ms.ToArray();

            return decryptedData;
        }

        /// <summary>
        /// To get Decrypt a plain text
        /// </summary>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherText)
        {
            // Empty or null returns an empty string without deriving any key. Anything else must
            // be valid Base64, or Convert.FromBase64String throws FormatException, which is not
            // caught here. A wrong secret or altered ciphertext usually surfaces as a
            // CryptographicException when the inner Decrypt closes its stream and checks the
            // padding.
            if ((cipherText == "") || (cipherText == null))
                return "";
            // First we need to turn the input string into a byte array.
            // We presume that cipherText is a Base64 string.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            // Now get the key/IV and do the decryption using 
            // the function that accepts byte arrays.
            // If you are using DES/TripleDES/RC2 the block size is 8 bytes
            // and so should be the IV size.
            // You can also read KeySize/BlockSize properties off the
            // algorithm to find out the sizes.

            byte[] decryptedData = Decrypt(cipherBytes,
                pdb.GetBytes(24), pdb.GetBytes(8));
            // Decodes as UTF-16 to mirror Encoding.Unicode in Encrypt; any other encoding would
            // return garbled text even with the correct key.
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// To Decrypt a string with lot of keys
        /// </summary>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherText, string pass)
        {
            // Reads only text encrypted with an equal pass. Text from the single-argument Encrypt
            // also decrypts here when pass is null or empty, because the joined secret is then
            // unchanged.
            if ((cipherText == "") || (cipherText == null))
                return "";
            // First we need to turn the input string into a byte array.
            // We presume that cipherText is a Base64 string.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password + pass,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            // Now get the key/IV and do the decryption using 
            // the function that accepts byte arrays.
            // If you are using DES/TripleDES/RC2 the block size is 8 bytes
            // and so should be the IV size.
            // You can also read KeySize/BlockSize properties off the
            // algorithm to find out the sizes.

            byte[] decryptedData = Decrypt(cipherBytes,
                pdb.GetBytes(24), pdb.GetBytes(8));

            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        #endregion
    }
}
