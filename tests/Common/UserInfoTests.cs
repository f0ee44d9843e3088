using System;
using System.IO;
using System.Web;
using Xunit;
using IXVIVEX.Common;

namespace IXVIVEX.Tests.Common
{
    public class UserInfoTests
    {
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
            var context = new HttpContext(new HttpRequest("", "http://localhost/app/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            try
            {
                Assert.True(Miscellaneous.IsHosted);
                Assert.Equal("/app", Miscellaneous.GetAppName());
                var expire = new System.DateTime(2030, 1, 2, 3, 4, 5);
                UserInfo.SetCookieToWeb("Name", "a b;c", "example.org", "/app", expire);
                HttpCookie cookie = context.Response.Cookies["Name"];
                Assert.Equal("a+b%3bc", cookie.Value);
                Assert.Equal("example.org", cookie.Domain);
                Assert.Equal("/app", cookie.Path);
                Assert.Equal(expire, cookie.Expires);
                Assert.Throws<ArgumentNullException>(() => UserInfo.SetCookieToWeb("Name", null));

                context.Request.Cookies.Add(new HttpCookie("Sent", "a+b%3bc"));
                Assert.Equal("a b;c", UserInfo.GetCookieFromWeb("Sent"));
                Assert.Equal("", UserInfo.GetCookieFromWeb("Missing"));
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
