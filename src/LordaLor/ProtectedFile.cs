/*
 * Decrypts Base64 text with a fixed symmetric key and IV set up in the constructor. The bytes pass
 * through a CryptoStream and are read back as UTF-16 text.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace LordaLor
{
    internal sealed class ProtectedFile
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ProtectedFile"/> class.
        /// </summary>
        public ProtectedFile()
        {
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.IV = new byte[16]; // IV placeholder
            rijndael.Key = new byte[32]; // Key placeholder
            // Stored as SymmetricAlgorithm; every DecryptData call creates its own decryptor from
            // it.
            this.algorithm = rijndael;
        }

        private SymmetricAlgorithm algorithm;
        #region Decryption

        public bool DecryptData(string encoded, out string decoded)
        {
            using (ICryptoTransform decryptor = algorithm.CreateDecryptor())
            using (StreamReader result = new StreamReader(new CryptoStream(new MemoryStream(Convert.FromBase64String(encoded)), decryptor, CryptoStreamMode.Read), Encoding.Unicode))
            {
                // Invalid Base64 or bad padding surfaces as an exception, so the result is true
                // whenever this returns.
                decoded = result.ReadToEnd();
            }
            return true;
        }
        #endregion
    }
}
