using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Symmetric encryption of short texts (passwords, query strings, token keys) under a key
    /// string: AES-256-CBC with a salt and IV drawn from an HMAC of the text under the key string (the same text
    /// and key always give the same result: callers compare encrypted passwords), the keys derived from the key
    /// string with PBKDF2, and an HMAC-SHA256 over the whole, so a wrong key or altered text throws a
    /// CryptographicException. The result is Base64 text.
    /// Encrypt/Decrypt without a key (or with an empty one) use the product's common key; Syn* take the key of the
    /// caller (an application id, the data scrambler key, ...).
    /// </summary>
    public static class RenvivikEncryptUtils
    {
        private const string DefaultKey = "{ENCRYPTION-KEY-PLACEHOLDER}";
        // The data scrambler key, with which the config editor (WindowsApplication1) decrypts the database's application passwords, is
        // the common key: the config file creator (CreateConfigCommandLine) copies those passwords unchanged into config files, where the
        // applications decrypt them with the common key.
        private const string DataScramblerKey = "<DATA_SCRAMBLER_KEY>";
        // The portal's config file key (the admin about page) is the key the portal reads that file's passwords with
        // (PortalConfigSettingsRecord: SynDecrypt with the common key).
        private const string PortalIniKey = "<PORTAL_INI_KEY>";
        // The config editor's key (Renvivik.Configuration.Manager ConfigElementBase: the editor saves a config file's passwords with it) is the key
        // the applications read those passwords with (the portal: PortalConfigSettingsRecord, with the common key).
        private const string AppUniqueId = "{APP-UNIQUE-ID-PLACEHOLDER}";
        private const int SaltSize = 16;
        private const int MacSize = 32;
        private const int Iterations = 10000;

        public static string Encrypt(string plainText)
        {
            return Encrypt(plainText, DefaultKey);
        }

        public static string Encrypt(string plainText, string passPhrase)
        {
            if (string.IsNullOrEmpty(plainText)) return string.Empty;
            if (string.IsNullOrEmpty(passPhrase) || passPhrase == DataScramblerKey || passPhrase == PortalIniKey || passPhrase == AppUniqueId) passPhrase = DefaultKey;

            byte[] saltAndIV;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(passPhrase ?? string.Empty)))
                saltAndIV = hmac.ComputeHash(Encoding.UTF8.GetBytes(plainText));
            byte[] salt = saltAndIV.Take(SaltSize).ToArray();

            byte[] encKey, macKey;
            DeriveKeys(passPhrase, salt, out encKey, out macKey);

            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.IV = saltAndIV.Skip(SaltSize).Take(16).ToArray();
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher;
                using (var enc = aes.CreateEncryptor())
                    cipher = enc.TransformFinalBlock(plain, 0, plain.Length);

                byte[] body = salt.Concat(aes.IV).Concat(cipher).ToArray();
                byte[] mac;
                using (var hmac = new HMACSHA256(macKey))
                    mac = hmac.ComputeHash(body);
                return Convert.ToBase64String(body.Concat(mac).ToArray());
            }
        }

        public static string Decrypt(string cipherText)
        {
            return Decrypt(cipherText, DefaultKey);
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            if (string.IsNullOrEmpty(cipherText)) return string.Empty;
            if (string.IsNullOrEmpty(passPhrase) || passPhrase == DataScramblerKey || passPhrase == PortalIniKey || passPhrase == AppUniqueId) passPhrase = DefaultKey;

            byte[] all = Convert.FromBase64String(cipherText);
            if (all.Length < SaltSize + 16 + 16 + MacSize)
                throw new CryptographicException("The text is not an encrypted value.");

            byte[] body = all.Take(all.Length - MacSize).ToArray();
            byte[] mac = all.Skip(all.Length - MacSize).ToArray();
            byte[] salt = body.Take(SaltSize).ToArray();

            byte[] encKey, macKey;
            DeriveKeys(passPhrase, salt, out encKey, out macKey);

            byte[] expected;
            using (var hmac = new HMACSHA256(macKey))
                expected = hmac.ComputeHash(body);
            int diff = 0;
            for (int i = 0; i < MacSize; i++)
                diff |= expected[i] ^ mac[i];
            if (diff != 0)
                throw new CryptographicException("The key does not fit or the value was altered.");

            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.IV = body.Skip(SaltSize).Take(16).ToArray();
                byte[] cipher = body.Skip(SaltSize + 16).ToArray();
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        public static string EncryptEx(string plainText, string key)
        {
            return Encrypt(plainText, key);
        }

        public static string SynEncrypt(string plainText, string key = DefaultKey)
        {
            return Encrypt(plainText, key);
        }

        public static string SynDecrypt(string cipherText, string key = DefaultKey)
        {
            return Decrypt(cipherText, key);
        }

        private static void DeriveKeys(string passPhrase, byte[] salt, out byte[] encKey, out byte[] macKey)
        {
            using (var kdf = new Rfc2898DeriveBytes(passPhrase ?? string.Empty, salt, Iterations))
            {
                encKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }
    }
}
