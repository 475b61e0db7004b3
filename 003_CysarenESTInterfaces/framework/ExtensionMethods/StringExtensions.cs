using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Cysaren.ExtensionMethods
{
    public static class StringExtensions
    {
        private static readonly byte[] cSalt = Encoding.UTF8.GetBytes("Cysaren.ExtensionMethods");

        public static string FormatString(this string pFormat, params object[] pArgs)
        {
            return string.Format(CultureInfo.InvariantCulture, pFormat, pArgs);
        }

        public static bool IsNotNullOrEmpty(this string pString)
        {
            return !string.IsNullOrEmpty(pString);
        }

        /// <summary>
        /// AES encryption with a key derived from pKey; the result is base64 of IV and cipher text.
        /// </summary>
        public static string Encrypt(this string pPlainText, string pKey)
        {
            using (var aes = CreateAes(pKey))
            {
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(pPlainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public static string Decrypt(this string pCipherText, string pKey)
        {
            byte[] data = Convert.FromBase64String(pCipherText);
            using (var aes = CreateAes(pKey))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var input = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(crypto, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static Aes CreateAes(string pKey)
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(pKey, cSalt, 10000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
