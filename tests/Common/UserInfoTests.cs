/*
 * Stores user values as Windows-side cookies in an encrypted XML file and as web cookies on an
 * HttpContext. Each round trip runs in its own AppDomain: the Windows test uses a minimal config
 * that gives only the TripleDES key, and the web test uses domain data set up as ASP.NET would set
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Xunit;
using IXVIVEX.Common;

namespace IXVIVEX.Tests.Common
{
    public class UserInfoTests
    {
        [Fact]
        public void WindowsCookieIsStoredEncryptedAndReadBack()
        {
            // the program's app.config gives the TripleDES key; the test runs in a domain of its own with one
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            // The config declares only the ixvivex section with its TripleDES key.
            File.WriteAllText(config, "<configuration><configSections><section name=\"ixvivex\" type=\"IXVIVEX.Common.Configuration.Settings, IXVIVEX.Common\" /></configSections>"
                + "<ixvivex><cryptography><add type=\"TripleDES\" value=\"" + TripleDESKey + "\" /></cryptography></ixvivex></configuration>");
            AppDomain domain = AppDomain.CreateDomain("UserInfoTests", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.DoCallBack(WindowsCookieRoundTrip);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The same key is written into the config and passed explicitly in the overload that takes
        /// an app name and a key.
        /// </summary>
        private const string TripleDESKey = "UserInfoTests-3DES-key-24";

        private static void WindowsCookieRoundTrip()
        {
            string file = UserInfo.UserInfoFilePath;
            // The user file is deleted afterwards only if this test created it, so an existing
            // file survives.
            bool existed = File.Exists(file);
            try
            {
                UserInfo.SetCookieToWindows("LoginID", "홍길동 user;1");
                UserInfo.SetCookieToWindows("Count", 42);
                // LoginID is set twice, so the later value replaces the first, and the file holds
                // two entries, not three.
                UserInfo.SetCookieToWindows("LoginID", "kim");
                Assert.Equal("kim", UserInfo.GetCookieFromWindows("LoginID"));
                Assert.Equal("42", UserInfo.GetCookieFromWindows("Count"));
                // A name that was never stored reads back as "".
                Assert.Equal("", UserInfo.GetCookieFromWindows("Missing"));
                Assert.Equal("42", UserInfo.GetCookieFromWindows(Miscellaneous.GetAppName(), TripleDESKey, "Count"));

                XElement root = XElement.Load(file);
                Assert.Equal("UserInfo", root.Name.LocalName);
                Assert.Equal(2, root.Elements().Count());
                // Values are stored encrypted, so the plain text is not in the XML.
                Assert.DoesNotContain("kim", root.ToString());
                Assert.Throws<ArgumentNullException>(() => UserInfo.SetCookieToWindows("LoginID", null));
            }
            finally
            {
                if (!existed)
                    File.Delete(file);
            }
        }

        [Fact]
        public void WebCookieIsWrittenToTheResponseAndReadFromTheRequest()
        {
            // an app domain set up the way ASP.NET sets one up for a site (Mono's HttpCookie reads the site's config)
            AppDomain domain = AppDomain.CreateDomain("UserInfoWebTests", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            domain.SetData(".appVPath", "/app");
            domain.SetData(".appId", "UserInfoWebTests");
            try
            {
                domain.DoCallBack(WebCookieRoundTrip);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void WebCookieRoundTrip()
        {
            // The request URL lies under /app, the virtual path set in the domain data.
            var context = new HttpContext(new HttpRequest("", "http://localhost/app/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            try
            {
                // IsHosted is true once HttpContext.Current is set.
                Assert.True(Miscellaneous.IsHosted);
                Assert.Equal("/app", Miscellaneous.GetAppName());
                var expire = new System.DateTime(2030, 1, 2, 3, 4, 5);
                UserInfo.SetCookieToWeb("Name", "a b;c", "example.org", "/app", expire);
                HttpCookie cookie = context.Response.Cookies["Name"];
                // The value is URL-encoded: the space becomes '+' and ';' becomes %3b.
                Assert.Equal("a+b%3bc", cookie.Value);
                Assert.Equal("example.org", cookie.Domain);
                Assert.Equal("/app", cookie.Path);
                Assert.Equal(expire, cookie.Expires);
                Assert.Throws<ArgumentNullException>(() => UserInfo.SetCookieToWeb("Name", null));

                // A cookie sent in the request in encoded form is read back decoded.
                context.Request.Cookies.Add(new HttpCookie("Sent", "a+b%3bc"));
                Assert.Equal("a b;c", UserInfo.GetCookieFromWeb("Sent"));
                Assert.Equal("", UserInfo.GetCookieFromWeb("Missing"));
            }
            finally
            {
                // Current is cleared so that the context does not outlive the test.
                HttpContext.Current = null;
            }
        }
    }
}
