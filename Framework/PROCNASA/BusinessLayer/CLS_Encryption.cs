using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>
    /// Protects what the program stores (project passwords, private-key passwords) with AES-256.
    /// The key comes from the settings (GLOBAL.CONFIG.EncryptionKey); a text that this key did not
    /// produce cannot be decrypted.
    /// </summary>
    public static class CLS_Encryption
    {
        private static byte[] Key()
        {
            string key = GLOBAL.CONFIG == null ? null : GLOBAL.CONFIG.EncryptionKey;
            if (string.IsNullOrEmpty(key))
                throw new InvalidOperationException("No se ha configurado la llave de cifrado.");
            using (var sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        }

        /// <summary>Base64 of a random IV followed by the AES-256-CBC cipher text.</summary>
        public static string Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public static string AES256_Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length)
                    throw new CryptographicException("El texto cifrado no es válido.");
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
