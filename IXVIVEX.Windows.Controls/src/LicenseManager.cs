/*
 * Checks at run time that a license file in the application's base directory matches this machine
 * and this namespace and carries a date not yet past. On the first failed check it throws a
 * SecurityException, logged beforehand. The file's Base64 text is decoded and decrypted with a
 * public key. The resulting text must contain CID, AssemblyName and ValidDate entries, each read
 * by GetValue as the text between the key and the next semicolon. Design-time use skips every
 * check.
 */
using IXVIVEX.Common;
using IXVIVEX.Common.Encryption;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using DateTime = System.DateTime;

namespace IXVIVEX.Windows.Controls
{
    internal static class LicenseManager
    {
        public static void ValidateLicense()
        {
            try
            {
                if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    //디자인 모드에서는 체크 하지 않음
                    return;
                }

                // A backslash is appended only when missing, so the path is valid whether or not
                // the base directory already ends with one.
                string myPath = AppDomain.CurrentDomain.BaseDirectory.EndsWith("\\") ? AppDomain.CurrentDomain.BaseDirectory : AppDomain.CurrentDomain.BaseDirectory + "\\";
                // The file name is the namespace plus ".amlic", here
                // "IXVIVEX.Windows.Controls.amlic". Renaming the namespace renames the expected
                // file.
                string licenceFile = myPath + typeof(LicenseManager).Namespace + ".amlic";

                if (!File.Exists(licenceFile))
                {
                    SecurityException ex =
                        new SecurityException("[IXVIVEX.Windows.Controls] 라이선스 파일이 존재하지 않습니다.")
                        {
                            HelpLink = String.Format("File location that app is looking for: {0};", licenceFile)
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                string computerID = Miscellaneous.GetComputerID();
                string fileContent = File.ReadAllText(licenceFile);
                string publicKeyVal = Miscellaneous.GetRSAPublicKey();

                //복호화 처리
                RSA rsaInst = new RSA();

                rsaInst.LoadPublicFromXmlString(publicKeyVal);

                //라이선스 복호화
                byte[] encData = null;
                byte[] decData = null;
                string encMessage = string.Empty;

                // Any failure in decoding, decryption or UTF-8 conversion is replaced by a single
                // SecurityException whose HelpLink carries the raw file text.
                try
                {
                    encData = Convert.FromBase64String(fileContent);
                    decData = rsaInst.DecryptPublic(encData);
                    encMessage = Encoding.UTF8.GetString(decData);
                }
                catch
                {
                    SecurityException ex =
                        new SecurityException("[IXVIVEX.Windows.Controls] 라이선스 복호화에 실패 했습니다.")
                        {
                            HelpLink = String.Format("Contents of fileContent: {0};", fileContent)
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                // Only the presence of the three key names is checked here; their values are
                // compared below, so a wrong value fails one of the later checks.
                if (encMessage.IndexOf("CID") == -1 || encMessage.IndexOf("AssemblyName") == -1 || encMessage.IndexOf("ValidDate") == -1)
                {
                    SecurityException ex =
                        new SecurityException("[IXVIVEX.Windows.Controls] 라이선스 파일이 위/변조 되었습니다.")
                        {
                            HelpLink = String.Format("Contents of encMessage: {0};", encMessage)
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                // The license's CID must equal this machine's ID exactly, case included.
                if (!(GetValue(encMessage, "CID") == computerID))
                {
                    SecurityException ex =
                        new SecurityException("[IXVIVEX.Windows.Controls] 해당 라이선스는 이 컴퓨터에 허용된 것이 아닙니다.")
                        {
                            HelpLink = String.Format("This computer's CID: {0}; License's CID: {1};", computerID, GetValue(encMessage, "CID"))
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                // Ties the license to the namespace name, the same string used to build the file
                // name.
                if (!(GetValue(encMessage, "AssemblyName") == typeof(LicenseManager).Namespace))
                {
                    SecurityException ex = 
                        new SecurityException("[IXVIVEX.Windows.Controls] 해당 라이선스는 이 어셈블리에 허용된 것이 아닙니다.") 
                        { 
                            HelpLink = String.Format("This computer's AssemblyName: {0}; License's AssemblyName: {1};", typeof(LicenseManager).Namespace, GetValue(encMessage, "AssemblyName")) 
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                // Parsed with en-US rules. An unparsable value throws FormatException, which
                // leaves this method unwrapped. A date without a time parses to midnight, so the
                // license stops working from the start of that day.
                DateTime validDate = DateTime.Parse(GetValue(encMessage, "ValidDate"), new CultureInfo("en-US"));
                DateTime now = DateTime.Now;

                if (validDate < now)
                {
                    SecurityException ex =
                        new SecurityException("[IXVIVEX.Windows.Controls] 해당 라이선스의 유효기간이 경과되었습니다.")
                        {
                            HelpLink = String.Format("This computer's CurrentDate: {0}; License's ValidDate: {1};", now.ToString("yyyy-MM-dd HH:mm;ss"), validDate.ToString("yyyy-MM-dd HH:mm;ss"))
                        };

                    Logger.Error(ex);

                    throw ex;
                }

                GetValue(encMessage, "LicenseType");
            }
            catch
            {
                throw;
            }
        }

        private static string GetValue(string _val, string _key)
        {
            // Returns the text after the first match of the key, skipping the key and the two
            // characters that follow it, up to the next semicolon. For "CID: 1234;" and key CID,
            // the value starts at 0 + 3 + 2 = 5 and the semicolon is at 9, so the length is 4 and
            // the result is "1234". A missing key returns an empty string; a key with no later
            // semicolon makes Substring throw.
            int startPosition = 0;
            int endPosition = 0;

            // IndexOf matches substrings, so a key that also appears inside earlier text is found
            // there first.
            startPosition = _val.IndexOf(_key);

            if (startPosition == -1)
            {
                return "";
            }
            else
            {
                endPosition = _val.IndexOf(";", startPosition);

                return _val.Substring(startPosition + _key.Length + 2, endPosition - startPosition - (_key.Length + 2));
            }
        }
    }
}
