/*
 * Encrypts and decrypts strings with DES or TripleDES, taking the key either from the caller or
 * from web or desktop configuration. Before encrypting, each public method appends a millisecond
 * timestamp to the text, and the decrypt methods strip it off again. Every public method first
 * calls one of the private configuration methods, which set the per-thread key and IV fields. The
 * method then builds a CryptoStream over a MemoryStream with those fields. The output is Base64
 * text, which the decrypt methods decode, decrypt and unwrap.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;
using IXVIVEX.International;

namespace IXVIVEX.Common.Encryption
{
    /// <summary>
    /// Stateless apart from the per-thread key and IV fields. Every public method overwrites those
    /// fields before it reads them, so a call never depends on keys left by an earlier call.
    /// </summary>
    public class DES
    {
        #region Member Variable Declarations
        // One copy per thread: each call sets the key/IV and uses them on its own thread.
        [ThreadStatic] private static byte[] IV_192;
        [ThreadStatic] private static byte[] IV_64;
        /// <summary>
        /// Holds 24 ASCII bytes after GetTripleDesConfiguration runs. It stays null on a thread
        /// until that method has been called there.
        /// </summary>
        [ThreadStatic] private static byte[] KEY_192;
        [ThreadStatic] private static byte[] KEY_64;   
        #endregion
        #region Static Methods (Private)

        /// <summary>
        /// Forces the key to exactly 8 characters. Longer keys are cut off and shorter ones are
        /// padded with '0'. For example, "abcdefghij" becomes "abcdefgh" and "abc" becomes
        /// "abc00000". A null key throws NullReferenceException at the Length check.
        /// </summary>
        private static void GetDesConfiguration(string DESKey)
        {
            string Key = DESKey;

            if (DESKey.Length > 8)
            {
                Key = DESKey.Substring(0, 8);
            }
            else if (DESKey.Length < 8)
            {
                string stringSource = "00000000";
                Key = DESKey + stringSource.Substring(0, 8 - DESKey.Length);
            }

            // ASCII encodes one byte per character, so the key is always 8 bytes, which is the
            // size DES requires. Any non-ASCII character encodes as '?'.
            KEY_64 = System.Text.Encoding.ASCII.GetBytes(Key);
            // The IV is reassigned on every call, so encryption and decryption under the same key
            // always pair with the same IV.
            IV_64 = new byte[] { 0x37, 0x67, 0xf6, 0x4f, 0x24, 0x63, 0xa7, 0xde };
        }

        /// <summary>
        /// Reads the DES key from WebConfiguration when running inside an ASP.NET application
        /// domain, and from WinConfiguration otherwise. It throws ArgumentException when the
        /// settings, the DES entry or its value is missing or empty.
        /// </summary>
        private static void GetDesConfiguration()
        {
            // HttpRuntime.AppDomainAppId is non-null only when the code is hosted by ASP.NET. That
            // is what picks the configuration source.
            if (HttpRuntime.AppDomainAppId != null)
            {
                if (WebConfiguration.Settings == null)
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                if (WebConfiguration.Settings.Cryptography[CryptographyType.DES] == null)
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                if (WebConfiguration.Settings.Cryptography[CryptographyType.DES].Value == "")
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                // Passes the configured string through the same 8-character normalisation as a
                // caller-supplied key.
                GetDesConfiguration(WebConfiguration.Settings.Cryptography[CryptographyType.DES].Value);
            }
            else
            {
                if (WinConfiguration.Settings == null)
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                if (WinConfiguration.Settings.Cryptography[CryptographyType.DES] == null)
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                if (WinConfiguration.Settings.Cryptography[CryptographyType.DES].Value == "")
                    throw new ArgumentException(LanguageManager.GetString("DES_configuration_is_invalid"));

                GetDesConfiguration(WinConfiguration.Settings.Cryptography[CryptographyType.DES].Value);
            }
        }

        /// <summary>
        /// Same shape as the DES version, but normalised to 24 characters. For example, "key" gains
        /// 21 '0' characters and a 30-character key keeps its first 24. Null input throws before
        /// the try block can do anything but rethrow.
        /// </summary>
        private static void GetTripleDesConfiguration(string TripleDESKey)
        {
            try
            {
                string Key = TripleDESKey;

                if (TripleDESKey.Length > 24)
                {
                    Key = TripleDESKey.Substring(0, 24);
                }
                else if (TripleDESKey.Length < 24)
                {
                    string stringSource = "000000000000000000000000";
                    Key = TripleDESKey + stringSource.Substring(0, 24 - TripleDESKey.Length);
                }

                // Gives 24 bytes, the three-key TripleDES key size.
                KEY_192 = System.Text.Encoding.ASCII.GetBytes(Key);
                IV_192 = new byte[] { 0x37, 0x67, 0xf6, 0x4f, 0x24, 0x63, 0xa7, 0x63, 0x2A, 0xDE, 0x3e, 0x53, 0xb8, 0xf6, 0xd1, 0xde, 0x91, 0x17, 0x3a, 0x3a, 0xad, 0xde, 0x79, 0xde };
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Mirrors the parameterless DES lookup, using the TripleDES configuration entry and its
        /// own error message.
        /// </summary>
        private static void GetTripleDesConfiguration()
        {
            try
            {
                if (HttpRuntime.AppDomainAppId != null)
                {
                    if (WebConfiguration.Settings == null)
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    if (WebConfiguration.Settings.Cryptography[CryptographyType.TripleDES] == null)
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    if (WebConfiguration.Settings.Cryptography[CryptographyType.TripleDES].Value == "")
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    GetTripleDesConfiguration(WebConfiguration.Settings.Cryptography[CryptographyType.TripleDES].Value);
                }
                else
                {
                    if (WinConfiguration.Settings == null)
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    if (WinConfiguration.Settings.Cryptography[CryptographyType.TripleDES] == null)
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    if (WinConfiguration.Settings.Cryptography[CryptographyType.TripleDES].Value == "")
                        throw new ArgumentException(LanguageManager.GetString("TripleDES_configuration_is_invalid"));

                    GetTripleDesConfiguration(WinConfiguration.Settings.Cryptography[CryptographyType.TripleDES].Value);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Static Methods (Public)

        /// <summary>
        /// Encrypts with the configured DES key. Configuration is loaded before the empty check, so
        /// even an empty Value fails when the configuration is invalid.
        /// </summary>
        public static string GetEncryptDES(string Value)
        {
            string encrypted = string.Empty;

            try
            {
                GetDesConfiguration();

                // Empty input returns string.Empty without encrypting. A null Value passes this
                // test, and null plus the timestamp gives just the digits, so null encrypts the
                // timestamp alone.
                if (Value != "")
                {
                    // Converts the current local time to a Unix value, scales it by 1000 and
                    // truncates it to a whole number. The decrypt methods expect these digits at
                    // the very end of the plaintext, normally as 13 characters.
                    long unixTimeMilliseconds = (long)(DateTime.ConvertToUnixTimestamp(System.DateTime.Now) * 1000);
                    // For example, "abc" becomes "abc" followed by the 13 digits, and that whole
                    // string is what gets encrypted.
                    Value = Value + unixTimeMilliseconds.ToString();

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    MemoryStream ms = new MemoryStream();
                    CryptoStream encStream = new CryptoStream(ms, des.CreateEncryptor(KEY_64, IV_64), CryptoStreamMode.Write);
                    // StreamWriter(Stream) writes UTF-8 without a byte-order mark, which
                    // StreamReader in the decrypt methods reads back by default.
                    StreamWriter sw = new StreamWriter(encStream);
                    sw.Write(Value);
                    sw.Flush();
                    // Flushing the writer only pushes the text into the CryptoStream.
                    // FlushFinalBlock pads and emits the last 8-byte block, and without it the
                    // output would be cut short and could not be decrypted.
                    encStream.FlushFinalBlock();
                    ms.Flush();

                    // GetBuffer returns the internal array, which can be longer than the data
                    // written. Only the first Length bytes are encoded. The long length is turned
                    // into an int through its string form.
                    encrypted = Convert.ToBase64String(ms.GetBuffer(), 0, int.Parse(ms.Length.ToString()));
                }
            }
            catch
            {
                throw;
            }

            return encrypted;
        }

        /// <summary>
        /// Same as the parameterless overload, except that the caller's key is normalised to 8
        /// characters instead of being read from configuration.
        /// </summary>
        public static string GetEncryptDES(string Value, string DESKey)
        {
            string encrypted = string.Empty;

            try
            {
                GetDesConfiguration(DESKey);

                if (Value != "")
                {
                    long unixTimeMilliseconds = (long)(DateTime.ConvertToUnixTimestamp(System.DateTime.Now) * 1000);
                    Value = Value + unixTimeMilliseconds.ToString();

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    MemoryStream ms = new MemoryStream();
                    CryptoStream encStream = new CryptoStream(ms, des.CreateEncryptor(KEY_64, IV_64), CryptoStreamMode.Write);
                    StreamWriter sw = new StreamWriter(encStream);
                    sw.Write(Value);
                    sw.Flush();
                    encStream.FlushFinalBlock();
                    ms.Flush();

                    encrypted = Convert.ToBase64String(ms.GetBuffer(), 0, int.Parse(ms.Length.ToString()));
                }
            }
            catch
            {
                throw;
            }

            return encrypted;
        }

        /// <summary>
        /// TripleDES counterpart of GetEncryptDES, using the 24-byte key and IV fields set by
        /// GetTripleDesConfiguration.
        /// </summary>
        public static string GetEncryptTripleDES(string Value)
        {
            string encrypted = string.Empty;

            try
            {
                GetTripleDesConfiguration();

                if (Value != "")
                {
                    long unixTimeMilliseconds = (long)(DateTime.ConvertToUnixTimestamp(System.DateTime.Now) * 1000);
                    Value = Value + unixTimeMilliseconds.ToString();

                    TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                    MemoryStream ms = new MemoryStream();
                    CryptoStream encStream = new CryptoStream(ms, tripleDES.CreateEncryptor(KEY_192, IV_192), CryptoStreamMode.Write);
                    StreamWriter sw = new StreamWriter(encStream);
                    sw.Write(Value);
                    sw.Flush();
                    encStream.FlushFinalBlock();
                    ms.Flush();

                    // The ciphertext length is a multiple of the 8-byte block, so Base64 grows it
                    // by about a third.
                    encrypted = Convert.ToBase64String(ms.GetBuffer(), 0, int.Parse(ms.Length.ToString()));
                }
            }
            catch
            {
                throw;
            }

            return encrypted;
        }

        /// <summary>
        /// TripleDES with a caller-supplied key padded or truncated to 24 characters. The result is
        /// readable only by GetDecryptTripleDES with the same key.
        /// </summary>
        public static string GetEncryptTripleDES(string Value, string TripleDESKey)
        {
            string encrypted = string.Empty;

            try
            {
                GetTripleDesConfiguration(TripleDESKey);

                if (Value != "")
                {
                    long unixTimeMilliseconds = (long)(DateTime.ConvertToUnixTimestamp(System.DateTime.Now) * 1000);
                    Value = Value + unixTimeMilliseconds.ToString();

                    TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                    MemoryStream ms = new MemoryStream();
                    CryptoStream encStream = new CryptoStream(ms, tripleDES.CreateEncryptor(KEY_192, IV_192), CryptoStreamMode.Write);
                    StreamWriter sw = new StreamWriter(encStream);
                    sw.Write(Value);
                    sw.Flush();
                    encStream.FlushFinalBlock();
                    ms.Flush();

                    encrypted = Convert.ToBase64String(ms.GetBuffer(), 0, int.Parse(ms.Length.ToString()));
                }
            }
            catch
            {
                throw;
            }

            return encrypted;
        }

        /// <summary>
        /// Reverses GetEncryptDES: it decodes the Base64, decrypts with the configured DES key,
        /// then removes the trailing timestamp. Empty input returns string.Empty. Input that is not
        /// valid Base64 throws FormatException, and a null Value throws ArgumentNullException from
        /// Convert.FromBase64String.
        /// </summary>
        public static string GetDecryptDES(string Value)
        {
            string decrypted = string.Empty;

            try
            {
                GetDesConfiguration();

                if (Value != "")
                {
                    byte[] inputBytes = Convert.FromBase64String(Value);
                    MemoryStream ms = new MemoryStream(inputBytes);

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    CryptoStream encStream = new CryptoStream(ms, des.CreateDecryptor(KEY_64, IV_64), CryptoStreamMode.Read);

                    StreamReader sr = new StreamReader(encStream);
                    // ReadToEnd pulls every decrypted byte through the CryptoStream, which strips
                    // the block padding.
                    string readToEnd = sr.ReadToEnd();
                    string str = string.Empty;

                    // First try a 13-digit millisecond suffix. For example, "abc" plus 13 digits
                    // gives a 16-character string, and the last 13 are checked.
                    if (readToEnd.Length >= 13)
                    {
                        str = readToEnd.Substring(readToEnd.Length - 13, 13);
                        long num;
                        if (long.TryParse(str, out num))
                        {
                            System.DateTime dateTime;
                            // The parsed milliseconds go back through the Unix conversion and a
                            // formatted string. The suffix is removed only if that string parses
                            // as a DateTime.
                            if (System.DateTime.TryParse(DateTime.ConvertFromUnixTimestamp(long.Parse(str) / 1000d).ToString("yyyy-MM-dd HH:mm:ss.ms"), out dateTime))
                            {
                                // Returns everything before the 13-digit suffix, so "abc" plus 13
                                // digits gives back "abc".
                                return readToEnd.Substring(0, readToEnd.Length - 13);
                            }
                        }
                    }

                    // Falls back to a 10-character suffix when the 13-digit check fails. A
                    // plaintext shorter than 10 characters makes Substring throw
                    // ArgumentOutOfRangeException here.
                    str = readToEnd.Substring(readToEnd.Length - 10, 10);
                    int num2;
                    // int.TryParse accepts a 10-character suffix only if it fits in Int32, so
                    // values above 2147483647 fall through to the error.
                    if (int.TryParse(str, out num2))
                    {
                        return readToEnd.Substring(0, readToEnd.Length - 10);
                    }

                    // Raised when neither suffix parses. The decrypted text still gets here only
                    // if the key and padding were accepted.
                    throw new ArgumentException(LanguageManager.GetString("There_is_an_error_in_encrypted_data"));
                }
            }
            catch
            {
                throw;
            }

            // Reached only when Value was empty. Every other path returns or throws inside the
            // try.
            return decrypted;
        }

        /// <summary>
        /// Same unwrapping as the parameterless overload, with the caller's key normalised to 8
        /// characters. It must match the key used to encrypt, or decryption fails or yields text
        /// whose suffix check throws.
        /// </summary>
        public static string GetDecryptDES(string Value, string DESKey)
        {
            string decrypted = string.Empty;

            try
            {
                GetDesConfiguration(DESKey);

                if (Value != "")
                {
                    byte[] inputBytes = Convert.FromBase64String(Value);
                    MemoryStream ms = new MemoryStream(inputBytes);

                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    CryptoStream encStream = new CryptoStream(ms, des.CreateDecryptor(KEY_64, IV_64), CryptoStreamMode.Read);

                    StreamReader sr = new StreamReader(encStream);
                    string readToEnd = sr.ReadToEnd();
                    string str = string.Empty;

                    if (readToEnd.Length >= 13)
                    {
                        str = readToEnd.Substring(readToEnd.Length - 13, 13);
                        long num;
                        if (long.TryParse(str, out num))
                        {
                            System.DateTime dateTime;
                            if (System.DateTime.TryParse(DateTime.ConvertFromUnixTimestamp(long.Parse(str) / 1000d).ToString("yyyy-MM-dd HH:mm:ss.ms"), out dateTime))
                            {
                                return readToEnd.Substring(0, readToEnd.Length - 13);
                            }
                        }
                    }

                    str = readToEnd.Substring(readToEnd.Length - 10, 10);
                    int num2;
                    if (int.TryParse(str, out num2))
                    {
                        return readToEnd.Substring(0, readToEnd.Length - 10);
                    }

                    throw new ArgumentException(LanguageManager.GetString("There_is_an_error_in_encrypted_data"));
                }
            }
            catch
            {
                throw;
            }

            return decrypted;
        }

        /// <summary>
        /// TripleDES counterpart of GetDecryptDES. It reads the key from configuration and applies
        /// the same 13-then-10-digit suffix stripping.
        /// </summary>
        public static string GetDecryptTripleDES(string Value)
        {
            string decrypted = string.Empty;

            try
            {
                GetTripleDesConfiguration();

                if (Value != "")
                {
                    byte[] inputBytes = Convert.FromBase64String(Value);
                    MemoryStream ms = new MemoryStream(inputBytes);

                    TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                    CryptoStream encStream = new CryptoStream(ms, tripleDES.CreateDecryptor(KEY_192, IV_192), CryptoStreamMode.Read);

                    StreamReader sr = new StreamReader(encStream);
                    string readToEnd = sr.ReadToEnd();
                    string str = string.Empty;

                    if (readToEnd.Length >= 13)
                    {
                        str = readToEnd.Substring(readToEnd.Length - 13, 13);
                        long num;
                        if (long.TryParse(str, out num))
                        {
                            System.DateTime dateTime;
                            // Uses the same DateTime round-trip test as the DES decryptors before
                            // trusting the 13 digits as a timestamp.
                            if (System.DateTime.TryParse(DateTime.ConvertFromUnixTimestamp(long.Parse(str) / 1000d).ToString("yyyy-MM-dd HH:mm:ss.ms"), out dateTime))
                            {
                                return readToEnd.Substring(0, readToEnd.Length - 13);
                            }
                        }
                    }

                    str = readToEnd.Substring(readToEnd.Length - 10, 10);
                    int num2;
                    if (int.TryParse(str, out num2))
                    {
                        return readToEnd.Substring(0, readToEnd.Length - 10);
                    }

                    throw new ArgumentException(LanguageManager.GetString("There_is_an_error_in_encrypted_data"));
                }
            }
            catch
            {
                throw;
            }

            return decrypted;
        }

        /// <summary>
        /// TripleDES decryption with a caller-supplied key normalised to 24 characters, matching
        /// GetEncryptTripleDES(Value, TripleDESKey).
        /// </summary>
        public static string GetDecryptTripleDES(string Value, string TripleDESKey)
        {
            string decrypted = string.Empty;

            try
            {
                GetTripleDesConfiguration(TripleDESKey);

                if (Value != "")
                {
                    byte[] inputBytes = Convert.FromBase64String(Value);
                    MemoryStream ms = new MemoryStream(inputBytes);

                    TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                    CryptoStream encStream = new CryptoStream(ms, tripleDES.CreateDecryptor(KEY_192, IV_192), CryptoStreamMode.Read);

                    StreamReader sr = new StreamReader(encStream);
                    string readToEnd = sr.ReadToEnd();
                    string str = string.Empty;

                    if (readToEnd.Length >= 13)
                    {
                        str = readToEnd.Substring(readToEnd.Length - 13, 13);
                        long num;
                        if (long.TryParse(str, out num))
                        {
                            System.DateTime dateTime;
                            if (System.DateTime.TryParse(DateTime.ConvertFromUnixTimestamp(long.Parse(str) / 1000d).ToString("yyyy-MM-dd HH:mm:ss.ms"), out dateTime))
                            {
                                return readToEnd.Substring(0, readToEnd.Length - 13);
                            }
                        }
                    }

                    // Falls back to a 10-digit suffix as in the other decryptors. It throws when
                    // the plaintext is under 10 characters.
                    str = readToEnd.Substring(readToEnd.Length - 10, 10);
                    int num2;
                    if (int.TryParse(str, out num2))
                    {
                        return readToEnd.Substring(0, readToEnd.Length - 10);
                    }

                    // Neither suffix form matched, so the decrypted text is rejected.
                    throw new ArgumentException(LanguageManager.GetString("There_is_an_error_in_encrypted_data"));
                }
            }
            catch
            {
                throw;
            }

            return decrypted;
        }

        #endregion
    }
}
