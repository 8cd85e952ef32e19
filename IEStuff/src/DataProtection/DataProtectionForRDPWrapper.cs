using System;
using System.Security.Cryptography;
using System.Text;

namespace DataProtection
{
    /// <summary>
    /// Protects text for the current user with DPAPI and carries it as one line of hex.
    /// </summary>
    public static class DataProtectionForRDPWrapper
    {
        public static string Encrypt(string text)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return BitConverter.ToString(data).Replace("-", "");
        }

        /// <summary>
        /// The text, or null where the line cannot be decrypted: missing, empty, damaged or
        /// another user's.
        /// </summary>
        public static string Decrypt(string line)
        {
            try
            {
                byte[] data = new byte[line.Length / 2];
                for (int i = 0; i < data.Length; i++)
                { data[i] = Convert.ToByte(line.Substring(2 * i, 2), 16); }
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
            }
            catch
            {
                return null;
            }
        }
    }
}
