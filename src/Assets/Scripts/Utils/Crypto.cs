using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Assets.Scripts.Utils
{
    /// <summary>
    /// AES encryption of the save file. The AES key is derived from the given key (the player's
    /// UniqueID) with a random salt; salt and IV are stored in front of the cipher text, and the
    /// whole is Base64.
    /// </summary>
    public static class Crypto
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        public static string EncryptStringAES(string plainText, string key)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
            using (Aes aes = CreateAes(key, salt))
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(salt.Concat(aes.IV).Concat(cipher).ToArray());
            }
        }

        /// <summary>
        /// Throws when the text was not encrypted with this key.
        /// </summary>
        public static string DecryptStringAES(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes(key, data.Take(SaltSize).ToArray()))
            {
                aes.IV = data.Skip(SaltSize).Take(aes.BlockSize / 8).ToArray();
                int start = SaltSize + aes.BlockSize / 8;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, start, data.Length - start);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes CreateAes(string key, byte[] salt)
        {
            Aes aes = Aes.Create();
            aes.Key = Rfc2898DeriveBytes.Pbkdf2(key, salt, Iterations, HashAlgorithmName.SHA256, 32);
            return aes;
        }
    }
}
