/*
 * Checks at run time that a license file beside the application was issued for this computer and
 * this namespace and has not expired, and returns without checking under the designer. The file
 * text is Base64-decoded, decrypted with an RSA public key from Common.Miscellaneous and read as
 * UTF-8 into key/value fields that GetValue extracts. Checks run in order: file present,
 * decryption, required keys, CID, AssemblyName, date. The first one that fails logs a
 * SecurityException through Common.Logger and throws it, so no later check runs.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Globalization;

namespace IXVIVEX.Windows
{
    /// <summary>
    /// IXVIVEX.Windows 라이선스 매니져
    /// </summary>
    internal static class LicenseManager
    {
        /// <summary>
        /// 라이선스 검증
        /// </summary>
        public static void ValidateLicense()
        {
            try
            {
                // Design-time use, or any process whose executable path contains devenv.exe,
                // returns before any file access, so none of the checks below run inside the
                // designer host.
                if (LicenseUsageMode.Designtime == System.ComponentModel.LicenseManager.UsageMode || System.Windows.Forms.Application.ExecutablePath.IndexOf("devenv.exe") > -1)
                {
                    return;
                }

                //라이선스 파일 경로
                string FileFullName = string.Format("{0}{1}.amlic", AppDomain.CurrentDomain.BaseDirectory.EndsWith(@"\") ? AppDomain.CurrentDomain.BaseDirectory : AppDomain.CurrentDomain.BaseDirectory + @"\", typeof(LicenseManager).Namespace);

                //라이선스 파일이 있는지 확인
                if (!File.Exists(FileFullName))
                {
                    // HelpLink carries the full path that was searched, so the log shows where the
                    // file was expected, e.g. "C:\App\IXVIVEX.Windows.amlic".
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 라이선스 파일이 존재하지 않습니다.");
                    securityException.HelpLink = string.Format("File location that app is looking for: {0};", FileFullName);
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                //이 컴퓨터의 고유번호 얻기
                string myCID = Common.Miscellaneous.GetComputerID();

                //라이선스 파일 읽기
                string fileContent = File.ReadAllText(FileFullName);

                //해당 라이선서가 유효한지 확인
                string publicKey = Common.Miscellaneous.GetRSAPublicKey();
                Common.Encryption.RSA rsa = new Common.Encryption.RSA();
                rsa.LoadPublicFromXmlString(publicKey);

                byte[] bufferedLicense = null;
                byte[] bufferedDecLicense = null;
                string decLicense = string.Empty;

                //공개 키를 사용해 라이선스 파일안의 원 데이타 추출
                try
                {
                    // A failure in Base64 decoding, RSA decryption or UTF-8 decoding lands in the
                    // catch below and becomes one decryption SecurityException whose HelpLink
                    // holds the raw file text.
                    bufferedLicense = Convert.FromBase64String(fileContent);
                    bufferedDecLicense = rsa.DecryptPublic(bufferedLicense);
                    decLicense = Encoding.UTF8.GetString(bufferedDecLicense);
                }
                catch
                {
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 라이선스 복호화에 실패 했습니다.");
                    securityException.HelpLink = string.Format("Contents of fileContent: {0};", fileContent);
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                //라이선스 유효여부 확인
                if (0 > decLicense.IndexOf(@"CID") || 0 > decLicense.IndexOf(@"AssemblyName") || 0 > decLicense.IndexOf(@"ValidDate"))
                {
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 라이선스 파일이 위/변조 되었습니다.");
                    securityException.HelpLink = string.Format("Contents of encMessage: {0};", decLicense);
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                //라이선스 문자열이 해당 컴퓨터에서 사용되는 것이지 확인
                if (myCID != GetValue(decLicense, "CID"))
                {
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 해당 라이선스는 이 컴퓨터에 허용된 것이 아닙니다.");
                    securityException.HelpLink = string.Format("This computer's CID: {0}; License's CID: {1};", myCID, GetValue(decLicense, "CID"));
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                //라이선스 문자열이 해당 어셈블리에서 사용되는 것이지 확인
                if (typeof(LicenseManager).Namespace != GetValue(decLicense, "AssemblyName"))
                {
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 해당 라이선스는 이 어셈블리에 허용된 것이 아닙니다.");
                    securityException.HelpLink = string.Format("This computer's AssemblyName: {0}; License's AssemblyName: {1};", typeof(LicenseManager).Namespace, GetValue(decLicense, "AssemblyName"));
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                //라이선스 유효기간 확인
                DateTime validDate = DateTime.Parse(GetValue(decLicense, "ValidDate"), new CultureInfo("en-US"));
                DateTime myCurrentDate = DateTime.Now;

                // Compared with local time; a ValidDate without a time parses as midnight, so the
                // license expires as that day begins.
                if (validDate < myCurrentDate)
                {
                    SecurityException securityException = new SecurityException("[IXVIVEX.Windows] 해당 라이선스의 유효기간이 경과되었습니다.");
                    securityException.HelpLink = string.Format("This computer's CurrentDate: {0}; License's ValidDate: {1};", myCurrentDate.ToString("yyyy-MM-dd HH:mm;ss"), validDate.ToString("yyyy-MM-dd HH:mm;ss"));
                    Common.Logger.Error(securityException);
                    throw securityException;
                }

                GetValue(decLicense, "LicenseType");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 라이선스 정보가 담긴 문자열에서 특정 값(Key)을 가져 옵니다.
        /// </summary>
        /// <param name="_val">라이선스 정보가 담긴 문자열</param>
        /// <param name="_key">특정 값(Key)</param>
        /// <returns></returns>
        private static string GetValue(string _val, string _key)
        {
            string _value = string.Empty;
            int _firstIndex = 0;
            int _lastIndex = 0;


            _firstIndex = _val.IndexOf(_key);

            if (-1 == _firstIndex)
            {
                return "";
            }

            _lastIndex = _val.IndexOf(";", _firstIndex);

            // The value starts two characters after the key and ends before the next ';'. Example:
            // in "CID: 1234;" the key is at 0 and the ';' at 9, so Substring(5, 9 - 0 - 5) gives
            // "1234". With no ';' after the key the length is negative and Substring throws
            // ArgumentOutOfRangeException.
            return _val.Substring(_firstIndex + _key.Length + 2, _lastIndex - _firstIndex - (_key.Length + 2));
        }
    }
}
