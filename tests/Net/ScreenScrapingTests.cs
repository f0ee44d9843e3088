/*
 * Runs ScreenScraping against a small HttpListener server on a fixed loopback port and checks its
 * HTML helpers offline. Serve answers on a background thread until the listener is closed, and
 * each test closes it in finally so the port is freed for the next test. The cookie test passes
 * the same cookie collection and container by ref through several calls, so a cookie set by /login
 * is sent back on the following requests.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using IXVIVEX.Common.Net;
using Xunit;

namespace IXVIVEX.Tests.Net
{
    public class ScreenScrapingTests
    {
        /// <summary>
        /// The table holds a commented-out row, an &amp;amp; entity and a bold cell, so parsing
        /// must skip comments, decode entities and drop inner tags.
        /// </summary>
        const string Table = "<table><tr><th>Name</th><th>Qty</th></tr><!-- <tr><td>old</td><td>0</td></tr> --><tr><td>Apple &amp; Pear</td><td><b>3</b></td></tr></table>";

        // Answers /login with a cookie and a table, /header with its X-Test header, /echo with the cookie, referer and form fields it got, anything else 404.
        static HttpListener Serve(string prefix)
        {
            // The listener must be started before the thread begins calling GetContext.
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    // Closing the listener makes GetContext throw, which ends the loop and the
                    // thread.
                    try { c = listener.GetContext(); } catch { return; }
                    string body = "nope";
                    c.Response.StatusCode = 404;
                    // Only /missing keeps the 404 status and the "nope" body; every other path
                    // answers 200.
                    if (c.Request.Url.AbsolutePath != "/missing")
                    {
                        c.Response.StatusCode = 200;
                        if (c.Request.Url.AbsolutePath == "/login")
                        {
                            c.Response.AppendHeader("Set-Cookie", "sid=abc; Path=/");
                            body = "<html><body>" + Table + "</body></html>";
                        }
                        else if (c.Request.Url.AbsolutePath == "/header")
                        {
                            body = "X-Test=" + c.Request.Headers["X-Test"];
                        }
                        else
                        {
                            // The body is read as a URL-encoded form. A GET has no body, so name
                            // and q come out empty.
                            var form = HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd());
                            body = string.Format("cookie={0};referer={1};name={2};q={3}", c.Request.Headers["Cookie"], c.Request.UrlReferrer, form["name"], form["q"]);
                        }
                    }
                    c.Response.ContentType = "text/html; charset=utf-8";
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void GetAndPostCarryCookiesAndFormFields()
        {
            const string site = "http://127.0.0.1:8071/";
            var listener = Serve(site);
            try
            {
                var sc = new ScreenScraping();
                CookieCollection cookies = null;
                CookieContainer jar = null;

                // cookies and jar start null and are filled by the call; after /login the sid
                // cookie is readable from cookies.
                var login = sc.GetHtml(site + "login", null, null, null, ref cookies, ref jar);
                Assert.Equal(HttpStatusCode.OK, login.Status);
                Assert.Contains("<th>Qty</th>", login.Html);
                Assert.Equal("abc", cookies["sid"].Value);

                // Passing the same refs sends sid=abc back, and the fourth argument becomes the
                // Referer header.
                var echo = sc.GetHtml(site + "echo", Encoding.UTF8, null, "http://referer.test/page", ref cookies, ref jar);
                Assert.Equal("cookie=sid=abc;referer=http://referer.test/page;name=;q=", echo.Html);

                // The Korean name and "a&b=c" come back intact, so the fields are URL-encoded as
                // UTF-8. A null referrer sends no Referer.
                var post = sc.PostHtml(site + "echo", new Dictionary<string, string> { { "name", "홍길동" }, { "q", "a&b=c" } }, Encoding.UTF8, null, null, ref cookies, ref jar);
                Assert.Equal("cookie=sid=abc;referer=;name=홍길동;q=a&b=c", post.Html);
                // CurrentWebRequest holds the last request the instance made.
                Assert.Equal("POST", sc.CurrentWebRequest.Method);

                // The short overloads keep the instance's own cookies between calls.
                sc.GetHtml(site + "login");
                Assert.StartsWith("cookie=sid=abc;", sc.GetHtml(site + "echo").Html);

                // A 404 comes back as a result with its status and body rather than as an
                // exception.
                var missing = sc.GetHtml(site + "missing");
                Assert.Equal(HttpStatusCode.NotFound, missing.Status);
                Assert.Equal("nope", missing.Html);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// The Windows ScreenScraping's PostHtml with headers sends them.
        /// </summary>
        [Fact]
        public void WindowsPostHtmlSendsTheGivenHeaders()
        {
            const string site = "http://127.0.0.1:8071/";
            var listener = Serve(site);
            try
            {
                CookieCollection cookies = null;
                CookieContainer jar = null;
                // This overload takes an extra dictionary of request headers; the /header path
                // echoes X-Test.
                var post = new IXVIVEX.Windows.ScreenScraping().PostHtml(site + "header", new Dictionary<string, string> { { "q", "1" } }, Encoding.UTF8, null, null,
                    new Dictionary<string, string> { { "X-Test", "sent" } }, ref cookies, ref jar);
                Assert.Equal("X-Test=sent", post.Html);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void HtmlToTableAndText()
        {
            var sc = new ScreenScraping();

            // The expected single row shows the commented row is skipped, &amp; becomes "&" and
            // the <b> around 3 is removed.
            var dt = sc.ParseToDataTable(Table);
            Assert.Equal(new[] { "Name", "Qty" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName });
            Assert.Single(dt.Rows);
            Assert.Equal(new object[] { "Apple & Pear", "3" }, dt.Rows[0].ItemArray);
            // A header that repeats a name still gives a table; the repeat gets a ColumnN name.
            var twice = sc.ParseToDataTable("<table><tr><th>Qty</th><th>Qty</th></tr><tr><td>1</td><td>2</td></tr></table>");
            Assert.Equal("Qty", twice.Columns[0].ColumnName);
            Assert.Equal(new object[] { "1", "2" }, twice.Rows[0].ItemArray);
            // Of three tables, the one inside <!-- --> is skipped, which leaves 2.
            Assert.Equal(2, sc.ParseToDataSet("<p>x</p>" + Table + "<!--" + Table + "-->" + Table).Tables.Count);

            const string html = "<p class=\"a\">one<br/>\r\n<b>two</b></p><script>var x = '<p>';</script>";
            // With false, the break between "one" and "two" stays as a single CRLF and the script,
            // including its '<p>' text, is dropped.
            Assert.Equal("one\r\ntwo", sc.RemoveHtmlCode(html, false));
            // With true, no line breaks are left.
            Assert.Equal("onetwo", sc.RemoveHtmlCode(html, true));
            // The string overload removes only the named tag, here b, and leaves every other tag
            // and the script.
            Assert.Equal("<p class=\"a\">one<br/>\r\ntwo</p><script>var x = '<p>';</script>", sc.RemoveHtmlCode(html, "b"));
        }
    }
}
