/*
 * Builds an 8-character password from cryptographically random bytes, each byte taken modulo the
 * alphabet's length to pick a character, e.g. byte 200 gives index 32.
 */
using System;
using System.Security.Cryptography;

namespace CommonClass
{
    public class RandomPassword
    {
        const string StrChars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        public string GetPassword()
        {
            byte[] Bytes = new byte[8];
            new RNGCryptoServiceProvider().GetBytes(Bytes);
            char[] Password = new char[Bytes.Length];
            for (int i = 0; i < Bytes.Length; i++)
                Password[i] = StrChars[Bytes[i] % StrChars.Length];
            return new string(Password);
        }
    }
}
