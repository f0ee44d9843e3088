/*
 * Checks a license file at run time and, when any check fails, logs a SecurityException and throws
 * it; at design time it skips all checks. The file lives in the application base directory, is
 * named after this class's namespace with an ".amlic" extension, and holds Base64 text. That text
 * is decrypted with an RSA public key into text that must contain CID, AssemblyName and ValidDate.
 * Their values must equal this machine's computer ID, the namespace, and a date not earlier than
 * now.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;

using IXVIVEX.Common;
using IXVIVEX.Common.Encryption;
using DateTime = System.DateTime;

namespace IXVIVEX.Web
{
    internal static class LicenseManager
    {
        public static void ValidateLicense()
        {
            try
            {
                if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                {
                    return;
                }

                // Ensures a backslash between the base directory and the file name. For example,
                // "C:\app" becomes "C:\app\IXVIVEX.Web.amlic".
                string FilePath = string.Format("{0}{1}.amlic",
                    AppDomain.CurrentDomain.BaseDirectory.EndsWith("\\") ?
                    AppDomain.CurrentDomain.BaseDirectory : AppDomain.CurrentDomain.BaseDirectory + "\\",
                    typeof(LicenseManager).Namespace);

                // 라이선스 파일 유무검사
                if (!System.IO.File.Exists(FilePath))
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 라이선스 파일이 존재하지 않습니다.")
                    { HelpLink = string.Format("File location that app is looking for: {0};", FilePath) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }

                // 이 컴퓨터에 대한 ComputerID 획득
                string cid = Miscellaneous.GetComputerID();

                // 라이선스 파일 내용 획득
                string fileContent = System.IO.File.ReadAllText(FilePath);

                // 라이선스 파일 내용 복호화 (RSA)
                string publicKey_XML = Miscellaneous.GetRSAPublicKey();
                RSA rsa = new RSA();
                rsa.LoadPublicFromXmlString(publicKey_XML);
                byte[] fileBytes = null;
                byte[] encMessageBytes = null;
                string encMessage = string.Empty;

                // A failure in Base64 decoding, in RSA decryption or in UTF-8 decoding becomes the
                // same SecurityException.
                try
                {
                    fileBytes = Convert.FromBase64String(fileContent);
                    encMessageBytes = rsa.DecryptPublic(fileBytes);
                    encMessage = Encoding.UTF8.GetString(encMessageBytes);
                }
                catch (Exception)
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 라이선스 복호화에 실패 했습니다.")
                    { HelpLink = string.Format("Contents of fileContent: {0};", fileContent) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }

                // 복호화 해보고 깨졌는지 체크
                if (encMessage.IndexOf("CID") == -1 || encMessage.IndexOf("AssemblyName") == -1 || encMessage.IndexOf("ValidDate") == -1)
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 라이선스 파일이 위/변조 되었습니다.")
                    { HelpLink = string.Format("Contents of encMessage: {0};", encMessage) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }

                // 이 컴퓨터 ID와 일치하는지 판단
                if (GetValue(encMessage, "CID") != cid)
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 해당 라이선스는 이 컴퓨터에 허용된 것이 아닙니다.")
                    { HelpLink = string.Format("This computer's CID: {0}; License's CID: {1};", cid, GetValue(encMessage, "CID")) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }

                // 이 어셈블리가 라이선스에 허용된 어셈블리 인지 판단
                if (GetValue(encMessage, "AssemblyName") != typeof(LicenseManager).Namespace)
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 해당 라이선스는 이 어셈블리에 허용된 것이 아닙니다.")
                    { HelpLink = string.Format("This computer's AssemblyName: {0}; License's AssemblyName: {1};", typeof(LicenseManager).Namespace, GetValue(encMessage, "AssemblyName")) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }

                // 라이선스 사용기간 만료를 판단
                DateTime licenseDueDate = DateTime.Parse(GetValue(encMessage, "ValidDate"), new System.Globalization.CultureInfo("en-US"));
                DateTime currentDate = DateTime.Now;
                if (licenseDueDate < currentDate)
                {
                    SecurityException ex = new SecurityException("[" + typeof(LicenseManager).Namespace + "] 해당 라이선스의 유효기간이 경과되었습니다.")
                    { HelpLink = string.Format("This computer's CurrentDate: {0}; License's ValidDate: {1};", currentDate.ToString("yyyy-MM-dd HH:mm;ss"), licenseDueDate.ToString("yyyy-MM-dd HH:mm;ss")) };
                    IXVIVEX.Common.Logger.Error(ex);
                    throw ex;
                }
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// Finds the first occurrence of the key, skips the key plus two separator characters, and
        /// reads up to the next ";". For example, with the key "CID" at index 10 and ";" at index
        /// 20, the value is characters 15 to 19. A missing key returns an empty string. A missing
        /// ";" gives a negative length and makes Substring throw.
        /// </summary>
        private static string GetValue(string _val, string _key)
        {
            string v = string.Empty;
            int idx;
            int idx2;
            // 지정된 해당 키의 시작 위치
            idx = _val.IndexOf(_key);
            // 없으면
            if (idx == -1)
            {
                return "";
            }
            // 구분자 위치
            idx2 = _val.IndexOf(";", idx);
            // 시작로부터 구분자까지 갯수만큼
            v = _val.Substring(idx + _key.Length + 2, idx2 - idx - (_key.Length + 2));
            return v;
        }
    }
}
