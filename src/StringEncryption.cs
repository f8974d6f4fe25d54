using System;
using System.Security.Cryptography;
using System.Text;

namespace Popis_ValviVia
{
    /// <summary>
    /// Keeps the terminal password encrypted: AES with the program's own key and IV, so the same
    /// text always gives the same Base64 text.
    /// </summary>
    public class StringEncryption
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Popis.ValviVia/TerminalLozinka32");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("Popis.ValviVia16");

        public string Encrypt(string text)
        {
            return Convert.ToBase64String(Transform(true, Encoding.UTF8.GetBytes(text)));
        }

        public string Decrypt(string encrypted)
        {
            return Encoding.UTF8.GetString(Transform(false, Convert.FromBase64String(encrypted)));
        }

        private static byte[] Transform(bool encrypt, byte[] input)
        {
            using (var aes = Aes.Create())
            using (var transform = encrypt ? aes.CreateEncryptor(Key, IV) : aes.CreateDecryptor(Key, IV))
            {
                return transform.TransformFinalBlock(input, 0, input.Length);
            }
        }
    }
}
