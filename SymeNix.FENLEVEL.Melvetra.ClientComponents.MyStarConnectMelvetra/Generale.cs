/*
 * Static Windows helpers used by ImpostazioniCS. They read and write INI values through the
 * profile-string API, find the Windows folder and the current user's profile folder, and apply a
 * reversible per-character shift to passwords. The four API wrappers catch any exception and
 * return an empty string or -1 instead of throwing. The two password methods have no such guard.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    internal class Generale
    {
        /// <summary>
        /// Access right passed to OpenProcessToken so that the token can be queried for the profile
        /// folder.
        /// </summary>
        private const int TOKEN_QUERY = 0x8;

        internal Generale()
        {

        }

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Auto)]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", CharSet = CharSet.Auto)]
        private static extern int OpenProcessToken(
        IntPtr ProcessHandle,
        int DesiredAccess,
        ref IntPtr TokenHandle);

        [DllImport("userenv.dll", EntryPoint = "GetUserProfileDirectory", CharSet = CharSet.Auto)]
        private static extern int GetUserProfileDirectory(IntPtr hToken, string lpProfileDir, ref int lpcchSize);

        [DllImport("kernel32.dll", EntryPoint = "GetWindowsDirectory", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Returns the text before the first null character; for example, "abc\0\0" gives "abc".
        /// Text with no null character is returned whole.
        /// </summary>
        private static string StripTerminator(string strStringa)
        {
            try
            {
                if (strStringa == string.Empty)
                {
                    return string.Empty;
                }
                else
                {
                    string strTemp = strStringa;
                    int intChar = strTemp.IndexOf('\0');
                    if (intChar >= 0)
                    {
                        strTemp = strStringa.Substring(0, intChar);
                    }
                    return strTemp;
                }
            }
            catch
            {
                return strStringa;
            }
        }

        /// <summary>
        /// The buffer holds 500 characters, so longer values are cut. When the key or the file is
        /// missing, the API copies strDefault into the buffer, and that value is returned.
        /// </summary>
        public static string LeggiIni(string strSezione, string strChiave, string strDefault, string strFileIni)
        {
            try
            {
                var retBuffer = new StringBuilder(500);
                GetPrivateProfileString(strSezione, strChiave, strDefault, retBuffer, Convert.ToUInt32(retBuffer.Capacity), strFileIni);
                return retBuffer.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the API result, where zero means the write failed, or -1 if the call itself
        /// throws.
        /// </summary>
        public static int ScriviIni(string strSezione, string strChiave, string strValore, string strFileIni)
        {
            try
            {
                return WritePrivateProfileString(strSezione, strChiave, strValore, strFileIni);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// The API returns the number of characters copied, or 0 on failure. The string is cut to
        /// that length, so a failure yields an empty string.
        /// </summary>
        public static string GetWindowsDir()
        {
            try
            {
                var sb = new StringBuilder(255);
                int retVal = (int)GetWindowsDirectory(sb, 255);

                return sb.ToString(0, retVal);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the current process token for query and asks for its profile folder. If either
        /// step fails, the method returns an empty string, which ImpostazioniCS treats as a signal
        /// to use the Windows folder.
        /// </summary>
        public static string GetUserProfileDir()
        {
            try
            {
                string buffer = new string('\0', 255);
                IntPtr hAccToken = IntPtr.Zero;
                int iBufferSize = 255;

                if (OpenProcessToken(GetCurrentProcess(), TOKEN_QUERY, ref hAccToken) == 0)
                {
                    return string.Empty;
                }

                if (GetUserProfileDirectory(hAccToken, buffer, ref iBufferSize) == 0)
                {
                    return string.Empty;
                }

                // The 255-character buffer is prefilled with null characters, so the path ends at
                // the first one.
                buffer = StripTerminator(buffer);
                return buffer;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Effettua la codifica della password tramite utilizzo di funzione encript interna
        /// </summary>
        public static string CodificaPassword(string pwd)
        {
            string Risultato;
            char Carattere;
            string Password = "";


            // The input is upper-cased and trimmed, and each character at 1-based position x is
            // shifted up by 5 + x. Example: "ab" becomes "AB"; A (65) + 6 = 71 gives "G" and B
            // (66) + 7 = 73 gives "I", so the result is "GI".
            Risultato = pwd.ToUpper().Trim();
            for (int x = 1; x <= pwd.Length; x++)
            {
                Carattere = Convert.ToChar(Risultato.Substring(0, 1));
                Risultato = Risultato.Substring(1, Risultato.Length - 1);

                int C = Convert.ToInt32(Carattere) + 5 + x;
                // Codes outside 1 to 255 are replaced by 42, so such characters cannot be restored
                // by DecodificaPassword.
                if (C < 1 || C > 255)
                {
                    C = 42;
                }
                Carattere = Convert.ToChar(C);
                Password = Password + Carattere;
            }

            return Password;
        }

        /// <summary>
        /// Tramite utilizzo di funzione decrypt interno permette la decodifica della password
        /// </summary>
        public static string DecodificaPassword(string pwd)
        {
            // Reverses CodificaPassword by subtracting 5 + x at each position and then
            // lower-casing the result. For example, "GI" gives "AB" and then "ab", so the original
            // case is lost.
            string Risultato = pwd;
            char Carattere;
            string Password = string.Empty;

            for (int x = 1; x <= pwd.Length; x++)
            {
                Carattere = Convert.ToChar(Risultato.Substring(0, 1));
                Risultato = Risultato.Substring(1, Risultato.Length - 1);
                int C = Convert.ToInt32(Carattere) - 5 - x;
                Carattere = Convert.ToChar(C);
                Password = Password + Carattere;
            }

            return Password.ToLower();
        }
    }
}
