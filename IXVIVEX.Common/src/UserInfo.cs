/*
 * Keeps named string values either in a per-user XML file, one per application name, or in HTTP
 * cookies of the current request. On the Windows side, ReadCookie returns null for a missing file
 * or name, and the public getters turn that into an empty string before any TripleDES decryption.
 * Writing loads or creates the UserInfo root, updates or appends a Cookie element keyed by its
 * Name attribute, encrypts the value and rewrites the whole file. On the web side, every
 * SetCookieToWeb overload feeds one private SetCookie that URL-encodes the value, reads decode it,
 * and both need a live HttpContext.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using IXVIVEX.Common.Encryption;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 쿠키: Windows => 사용자별 XML 파일(값은 TripleDES 암호화), Web => HTTP 쿠키
    /// </summary>
    public static class UserInfo
    {
        /// <summary>
        /// 계정 정보 파일이 있는 사용자별 폴더
        /// </summary>
        public static string UserInfoDirectoryPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IXVIVEX"); }
        }

        /// <summary>
        /// 현재 프로그램의 계정 정보 파일(루트 요소 UserInfo)
        /// </summary>
        public static string UserInfoFilePath
        {
            // Derives the file from the application name, so an application named Foo maps to
            // IXVIVEX\Foo.xml under the user's roaming application-data folder.
            get { return GetUserInfoFilePath(Miscellaneous.GetAppName()); }
        }

        private static string GetUserInfoFilePath(string ApplicationName)
        {
            return Path.Combine(UserInfoDirectoryPath, ApplicationName + ".xml");
        }

        /// <summary>
        /// 현재 프로그램의 계정 정보 파일에서 쿠키값을 가져온다. 없으면 빈 문자열 (설정의 TripleDES 키로 복호화)
        /// </summary>
        public static string GetCookieFromWindows(string CookieName)
        {
            string value = ReadCookie(UserInfoFilePath, CookieName);
            // Only a found value is decrypted, so a missing file or cookie skips decryption and
            // yields an empty string.
            return value == null ? string.Empty : DES.GetDecryptTripleDES(value);
        }

        /// <summary>
        /// ApplicationName 프로그램의 계정 정보 파일에서 쿠키값을 가져온다. 없으면 빈 문자열 (TripleDESKey로 복호화)
        /// </summary>
        public static string GetCookieFromWindows(string ApplicationName, string TripleDESKey, string CookieName)
        {
            string value = ReadCookie(GetUserInfoFilePath(ApplicationName), CookieName);
            // Lets one program read another program's file, so the caller must pass the key that
            // program encrypted with.
            return value == null ? string.Empty : DES.GetDecryptTripleDES(value, TripleDESKey);
        }

        private static string ReadCookie(string FilePath, string CookieName)
        {
            if (!File.Exists(FilePath))
                return null;

            // Only Cookie children of the root are searched, and if the Name attribute repeats,
            // the first match wins, matching the element that SetCookieToWindows updates.
            XElement cookie = XElement.Load(FilePath).Elements("Cookie").FirstOrDefault(e => (string)e.Attribute("Name") == CookieName);
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>
        /// 현재 프로그램의 계정 정보 파일에 쿠키값을 저장한다. (설정의 TripleDES 키로 암호화, 값이 null이면 예외)
        /// </summary>
        public static void SetCookieToWindows(string CookieName, object CookieValue)
        {
            if (CookieValue == null)
                throw new ArgumentNullException("CookieValue");

            string filePath = UserInfoFilePath;
            // Needed before Save on first use; it does nothing when the folder already exists.
            Directory.CreateDirectory(UserInfoDirectoryPath);
            // A missing file starts an empty UserInfo root, so the first save creates the file.
            XElement userInfo = File.Exists(filePath) ? XElement.Load(filePath) : new XElement("UserInfo");

            XElement cookie = userInfo.Elements("Cookie").FirstOrDefault(e => (string)e.Attribute("Name") == CookieName);
            if (cookie == null)
            {
                cookie = new XElement("Cookie", new XAttribute("Name", CookieName));
                userInfo.Add(cookie);
            }
            // Non-string values are stored as their Convert.ToString text, for example 42 becomes
            // "42" before encryption.
            cookie.Value = DES.GetEncryptTripleDES(Convert.ToString(CookieValue));

            // The whole document is written back, so other cookies in the file are kept as loaded.
            userInfo.Save(filePath);
        }

        /// <summary>
        /// 현재 요청의 쿠키값을 가져온다. 없으면 빈 문자열
        /// </summary>
        public static string GetCookieFromWeb(string CookieName)
        {
            HttpCookie cookie = CurrentContext.Request.Cookies[CookieName];
            // Decodes because SetCookie URL-encodes values, so text with spaces or ';' survives
            // the round trip.
            return cookie == null || cookie.Value == null ? string.Empty : HttpUtility.UrlDecode(cookie.Value);
        }

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public static void SetCookieToWeb(string CookieName, object CookieValue)
        {
            SetCookie(CookieName, CookieValue, null, null, null);
        }

        public static void SetCookieToWeb(string CookieName, object CookieValue, string Domain)
        {
            SetCookie(CookieName, CookieValue, Domain, null, null);
        }

        public static void SetCookieToWeb(string CookieName, object CookieValue, string Domain, string Path)
        {
            SetCookie(CookieName, CookieValue, Domain, Path, null);
        }

        public static void SetCookieToWeb(string CookieName, object CookieValue, System.DateTime Expire)
        {
            SetCookie(CookieName, CookieValue, null, null, Expire);
        }

        public static void SetCookieToWeb(string CookieName, object CookieValue, string Domain, System.DateTime Expire)
        {
            SetCookie(CookieName, CookieValue, Domain, null, Expire);
        }

        public static void SetCookieToWeb(string CookieName, object CookieValue, string Domain, string Path, System.DateTime Expire)
        {
            SetCookie(CookieName, CookieValue, Domain, Path, Expire);
        }

        private static void SetCookie(string CookieName, object CookieValue, string Domain, string Path, System.DateTime? Expire)
        {
            if (CookieValue == null)
                throw new ArgumentNullException("CookieValue");

            HttpCookie cookie = new HttpCookie(CookieName, HttpUtility.UrlEncode(Convert.ToString(CookieValue)));
            // Null or empty Domain and Path leave the HttpCookie defaults in place.
            if (!string.IsNullOrEmpty(Domain))
                cookie.Domain = Domain;
            if (!string.IsNullOrEmpty(Path))
                cookie.Path = Path;
            // Without Expire the cookie keeps its default expiry.
            if (Expire.HasValue)
                cookie.Expires = Expire.Value;

            // Set replaces any response cookie of the same name already added in this request.
            CurrentContext.Response.Cookies.Set(cookie);
        }

        private static HttpContext CurrentContext
        {
            get
            {
                // Throws when called outside a web request, such as from a Windows program.
                if (HttpContext.Current == null)
                    throw new InvalidOperationException("Web cookies need a current HttpContext.");
                return HttpContext.Current;
            }
        }
    }
}
