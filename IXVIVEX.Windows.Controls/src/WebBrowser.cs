using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace IXVIVEX.Windows.Controls {
    /// <summary>
    /// WebBrowser Control
    /// </summary>
    public class WebBrowser : System.Windows.Forms.WebBrowser {
        #region ...Variables...

        /// <summary>
        /// 로그인 인증가에 대한 정보를 Cookie Collection 형태로 리턴 받습니다.
        /// (표준 WebBrowser 에서는 Cookie) 를  String 형태로 리턴
        /// </summary>
        private CookieCollection _cookieCollection;

        /// <summary>
        /// 로그인 인증가에 대한 정보를 Cookie Collection 형태로 리턴 받습니다.
        /// (표준 WebBrowser 에서는 Cookie) 를  String 형태로 리턴
        /// </summary>
        private CookieContainer _cookieContainer;

        /// <summary>
        /// The inteRNET COOKIE httponly
        /// </summary>
        private const int INTERNET_COOKIE_HTTPONLY = 0x00002000;

        private IContainer components;

        #endregion

        #region ...External Methods...

        /// <summary>
        /// SetLastError lets a false return be followed by Marshal.GetLastWin32Error for the Win32
        /// cause.
        /// </summary>
        [DllImport ("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool InternetSetCookie (string lpszUrlName, string lpszCookieName, string lpszCookieData);

        [DllImport ("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool InternetGetCookieEx (string pchURL, string pchCookieName, StringBuilder pchCookieData, ref uint pcchCookieData, int dwFlags, IntPtr lpReserved);

        #endregion

        #region ...Properties...

        /// <summary>
        /// 로그인 인증가에 대한 정보를 Cookie Collection 형태로 리턴 받습니다.
        /// (표준 WebBrowser 에서는 Cookie) 를  String 형태로 리턴
        /// </summary>
        public CookieCollection CookieCollection {
            // Never returns null; assigning null makes the next read start a fresh, empty
            // collection.
            get {
                if (_cookieCollection == null)
                    _cookieCollection = new CookieCollection ();
                return _cookieCollection;
            }
            set { _cookieCollection = value; }
        }

        /// <summary>
        /// 로그인 인증가에 대한 정보를 Cookie Collection 형태로 리턴 받습니다.
        /// (표준 WebBrowser 에서는 Cookie) 를  String 형태로 리턴
        /// </summary>
        public CookieContainer CookieContainer {
            // Never returns null; assigning null makes the next read start a fresh, empty
            // container.
            get {
                if (_cookieContainer == null)
                    _cookieContainer = new CookieContainer ();
                return _cookieContainer;
            }
            set { _cookieContainer = value; }
        }

        public string CookieString {
            // Reads as an empty string before any document is loaded, so callers need no null
            // check.
            get { return Document != null ? Document.Cookie : ""; }
            set {
                // Null or empty values are ignored; otherwise Document must already exist, and the
                // page and the collections are both updated.
                if (!string.IsNullOrEmpty (value)) {
                    Document.Cookie = value;
                    SetCookies (value);
                }
            }
        }
        /// <summary>
        /// Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category ("IXVIVEX Framework"), Description ("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다."), DefaultValue (typeof (bool), "false")]
        public bool DelegateProperty { get; set; }

        /// <summary>
        /// DocumentText
        /// </summary>
        public new string DocumentText {
            get { return base.DocumentText; }
            set {
                // Invoke runs the setter on the thread that owns the handle and blocks until it
                // finishes, so the handle must already be created.
                if (DelegateProperty)
                    Invoke (new Action (() => { base.DocumentText = value; }));
                else
                    base.DocumentText = value;
            }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        public new bool Enabled {
            get { return base.Enabled; }
            set {
                if (DelegateProperty)
                    Invoke (new Action (() => { base.Enabled = value; }));
                else
                    base.Enabled = value;
            }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public new bool Visible {
            get { return base.Visible; }
            set {
                if (DelegateProperty)
                    Invoke (new Action (() => { base.Visible = value; }));
                else
                    base.Visible = value;
            }
        }
        #endregion

        #region ...Constructor...

        /// <summary>
        /// Initializes a new instance of the <see cref="WebBrowser"/> class.
        /// </summary>
        public WebBrowser () {
            InitializeComponent ();
        }
        #endregion

        #region ...Overrides...

        /// <see cref="System.Windows.Forms.WebBrowser.OnNavigated(WebBrowserNavigatedEventArgs)"/>
        protected override void OnNavigated (WebBrowserNavigatedEventArgs e) {
            try {
                // Only a fully loaded page is used, so the collections are rebuilt from that
                // page's cookies alone.
                if (ReadyState == WebBrowserReadyState.Complete) {
                    // Both are reset so that stale cookies from the previous page do not survive;
                    // the getters recreate them empty.
                    CookieCollection = null;
                    CookieContainer = null;
                    if (string.IsNullOrEmpty (CookieString))
                        return;
                    SetCookies (CookieString);
                }
            }
            catch {
                throw;
            }
            finally {
                // Runs on every path, including the early return and a thrown exception, so
                // Navigated handlers always fire.
                base.OnNavigated (e);
            }
        }
        #endregion

        #region ...Methods...

        #region GetCookie
        /// <summary>
        /// 지정된 쿠키의 값을 리턴합니다.
        /// </summary>
        /// <param name="CookieName">쿠키명</param>
        public string GetCookie (string CookieName) {
            string CookieValue = string.Empty;

            try {
                // The name match is ordinal and case-sensitive; with duplicates the first one
                // wins, and with no match an empty string is returned.
                Cookie[] cookies = CookieCollection.Cast<Cookie> ().Where (w => w.Name == CookieName).ToArray ();
                if (cookies.Length > 0) // Cookie가 있다면 무조건 첫것으로
                    CookieValue = cookies[0].Value;
            }
            catch {
                throw;
            }

            return CookieValue;
        }
        #endregion

        #region SetCookie
        /// <summary>
        /// 지정된 쿠키의 값을 설정합니다.
        /// </summary>
        /// <param name="CookieName">쿠키명</param>
        /// <param name="CookieValue">쿠키값</param>
        public void SetCookie (string CookieName, string CookieValue) {
            try {
                Cookie[] cookies = CookieCollection.Cast<Cookie> ().Where (w => w.Name == CookieName).ToArray ();
                // A new cookie gets path "/" and the current document's domain, and is written to
                // the container and the system store.
                if (cookies.Length == 0) {
                    Cookie cookie = new Cookie {
                        Name = CookieName,
                        Value = CookieValue,
                        Path = "/",
                        Domain = Document.Domain
                    };
                    CookieCollection.Add (cookie);
                    CookieContainer.Add (CookieCollection);
                    // Mshtml를 통한 호출로 쿠키를 셋팅하면 이상하게  쿠키명없이 값만 나온다. /Domain 값은 셋팅되긴 함
                    InternetSetCookie (Document.Url.AbsoluteUri, null, cookie.ToString ());
                }
                else {
                    // Only the first matching cookie is changed; later duplicates keep their old
                    // values.
                    cookies[0].Value = CookieValue;
                    InternetSetCookie (Document.Url.AbsoluteUri, null, cookies[0].ToString ()); // Session의 유지
                }

                List<string> _Cookies = new List<string> ();
                foreach (Cookie c in CookieCollection)
                    _Cookies.Add (c.ToString ());

                CookieString = string.Join ("; ", _Cookies.ToArray ());
            }
            catch {
                throw;
            }
        }
        #endregion

        #region SetCookies
        /// <summary>
        /// 쿠키값을 ";"를 구분자로 묶은 string값을 분리하여 배열로 만듭니다.
        /// </summary>
        /// <param name="CookieStrings">묶여진 쿠키 string 값</param>
        public void SetCookies (string CookieStrings) {
            try {
                SetCookies (CookieStrings, null);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// 쿠키값을 ";"를 구분자로 묶은 string값을 분리하여 배열로 만듭니다.
        /// </summary>
        /// <param name="CookieStrings">묶여진 쿠키 string 값</param>
        /// <param name="PageUrl">Url값</param>
        public void SetCookies (string CookieStrings, string PageUrl) {
            try {
                // Only segments that contain "=" are read, because Substring is given the IndexOf
                // result.
                string[] CookieArr = CookieStrings.Split (';');

                string CookieStr = string.Empty;
                bool IsChecked = false;

                string strHost = string.Empty;
                if (!string.IsNullOrEmpty (PageUrl)) {
                    strHost = new Uri (PageUrl).Host;
                }

                for (int i = 0; i < CookieArr.Length; i++) {
                    Cookie _Cookie = new Cookie ();
                    CookieStr = CookieArr[i];
                    // Blank segments, such as the one after a trailing ";", and segments without "="
                    // (a cookie set without value) are skipped.
                    if (CookieStr.Contains ("=")) {
                        CookieStr = CookieStr.Trim ();
                        int equalIndex = CookieStr.IndexOf ("=");

                        // The split is at the first "=" only, so "a=1; b=x=y" gives a = "1" and b
                        // = "x=y".
                        string CookieName = CookieStr.Substring (0, equalIndex);
                        string CookieValue = CookieStr.Substring (equalIndex + 1, CookieStr.Length - (equalIndex + 1));
                        _Cookie.Name = CookieName;
                        _Cookie.Value = CookieValue;
                        _Cookie.Path = "/";
                        // The host of PageUrl takes precedence; without PageUrl, the current
                        // document's domain and URL are used.
                        _Cookie.Domain = strHost == "" ? Document.Domain : strHost;
                        // If the system store rejects a cookie, an exception is thrown before that
                        // cookie is added, and the cookies parsed earlier stay in the collection.
                        if (!InternetSetCookie (string.IsNullOrEmpty (PageUrl) ? Document.Url.AbsoluteUri : PageUrl, null, CookieStr))
                            throw new ArgumentException ("쿠키를 저장하는데 오류가 발생 하였습니다. - WebBrowser.InternetSetCookie()");

                        CookieCollection.Add (_Cookie);
                        IsChecked = true;
                    }
                }
                // The container is only touched when at least one cookie was parsed.
                if (IsChecked) {
                    CookieContainer.Add (CookieCollection);
                }
            }
            catch {
                throw;
            }
        }
        #endregion

        #region Dispose
        /// <see cref="System.Windows.Forms.WebBrowser.Dispose(bool)"/>
        protected override void Dispose (bool disposing) {
            // Owned components are released before the base control tears down its own resources.
            if (disposing && (components != null))
                components.Dispose ();
            base.Dispose (disposing);
        }
        #endregion
        #endregion

        #region ...Init...
        private void InitializeComponent () {
            components = new System.ComponentModel.Container ();
        }
        #endregion
    }

}
