using System;
using System.Security.Cryptography;
using System.Text;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities
{
    /// <summary>
    /// Password codings (one-way) and the decryption of the configured database password.
    /// The codings are written for this build from their callers: the old coding (Password
    /// column), the new one (Password2) and the salted one (Password + Salt). Codings stored by
    /// another build of the program do not match them.
    /// </summary>
    public static class Cryptography
    {
        /// <summary>Old coding: MD5 of the UTF-8 text, upper-case hex.</summary>
        public static string CodificaPasswordOld(string password)
        {
            if (password == null) return null; // no password given (an LDAP user's edit): nothing to code
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        /// <summary>New coding: SHA-256 of the UTF-8 text, upper-case hex.</summary>
        public static string CodificaPasswordNew(string password)
        {
            if (password == null) return null; // no password given (an LDAP user's edit): nothing to code
            using (SHA256 sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        /// <summary>Salted coding: SHA-256 of the salt's bytes followed by the password's, upper-case hex.</summary>
        public static string CodificaPasswordWithSalt(string password, string salt)
        {
            if (password == null) return null; // no password given (an LDAP user's edit): nothing to code
            byte[] saltBytes = Convert.FromBase64String(salt);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            byte[] data = new byte[saltBytes.Length + passwordBytes.Length];
            Buffer.BlockCopy(saltBytes, 0, data, 0, saltBytes.Length);
            Buffer.BlockCopy(passwordBytes, 0, data, saltBytes.Length, passwordBytes.Length);
            using (SHA256 sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(data));
            }
        }

        /// <summary>A new random salt of the given number of bytes.</summary>
        public static byte[] GetSalt(int size)
        {
            byte[] salt = new byte[size];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            return salt;
        }

        /// <summary>The salt as stored with the login (Base64).</summary>
        public static string GetSaltToString(byte[] salt)
        {
            return Convert.ToBase64String(salt);
        }

        /// <summary>
        /// Decrypts the database password stored encrypted in the configuration. The program's key
        /// and scheme are not part of this source, so it is not available here: connect with a
        /// connection string instead.
        /// </summary>
        public static string DecryptData(string data)
        {
            throw new NotSupportedException("La decifratura della password di configurazione non è disponibile in questa build.");
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
