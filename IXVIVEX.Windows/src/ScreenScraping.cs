/*
 * Wraps an HTTP screen-scraping helper for Windows code. It covers GET and POST requests, a login
 * helper, form-data encoding, HTML tag stripping, text search between markers and parsing of HTML
 * tables into a DataSet or DataTable. Each public member passes its arguments to the same _sc
 * object, with two exceptions: the PostHtml overload that takes a header dictionary first converts
 * it to an HttpHeader<string>, and the SecurityLogin methods rewrap their failures. The catch
 * blocks that only rethrow pass every other exception to the caller as the inner object raised it,
 * with its stack intact. WebResponse in the signatures is IXVIVEX.Common.Models.WebResponse
 * through the alias above, not System.Net.WebResponse.
 */
using IXVIVEX.Common.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using IXVIVEX.Common.Net;
using System.ComponentModel.Design;
using System.Windows.Forms;
using WebResponse = IXVIVEX.Common.Models.WebResponse;

namespace IXVIVEX.Windows
{
    /// <summary>
    /// Forwards every call to one Common.Net.ScreenScraping instance, so request, response and
    /// cookie state from one call is what the Current properties show afterwards.
    /// </summary>
    public class ScreenScraping
    {
        #region Member Variables

        /// <summary>
        /// Created along with the wrapper, and no member here assigns it again, so every call on
        /// one wrapper reaches the same inner object.
        /// </summary>
        private Common.Net.ScreenScraping _sc = new Common.Net.ScreenScraping();

        #endregion
        #region Properties

        /// <summary>
        /// Returns the request made by the most recent call on this instance.
        /// </summary>
        public HttpWebRequest CurrentWebRequest
        {
            get
            {
                return _sc.CurrentWebRequest;
            }
        }

        /// <summary>
        /// Like CurrentWebRequest, this reads whatever the inner object holds at the time, so read
        /// it right after the call whose response you want, before the next call on this instance.
        /// </summary>
        public HttpWebResponse CurrentWebResponse
        {
            get
            {
                return _sc.CurrentWebResponse;
            }
        }

        #endregion

        /// <summary>
        /// The shortest GET overload passes only the URL, so encoding, proxy and referer are left
        /// to the inner object.
        /// </summary>
        public WebResponse GetHtml(string Url)
        {
            try
            {
                return _sc.GetHtml(Url);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse GetHtml(string Url, Encoding Encode)
        {
            try
            {
                return _sc.GetHtml(Url, Encode);

            }
            catch
            {
                throw;
            }
        }

        public WebResponse GetHtml(string Url, Encoding Encode, WebProxyServer ProxyServer)
        {
            try
            {
                return _sc.GetHtml(Url, Encode, ProxyServer);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse GetHtml(string Url, Encoding Encode, WebProxyServer ProxyServer, string Referer)
        {
            try
            {
                return _sc.GetHtml(Url, Encode, ProxyServer, Referer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The cookie collection and container are passed by reference, so cookies set by the
        /// server come back to the caller for the next call.
        /// </summary>
        public WebResponse GetHtml(string Url, Encoding Encode, WebProxyServer ProxyServer, string Referer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            try
            {
                return _sc.GetHtml(Url, Encode, ProxyServer, Referer, ref CookieCollection, ref CookieContainer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Headers here is already an HttpHeader&lt;string&gt;, unlike the last PostHtml overload,
        /// which accepts a plain dictionary and converts it.
        /// </summary>
        public WebResponse GetHtml(string Url, Encoding Encode, WebProxyServer ProxyServer, string Referer, HttpHeader<string> Headers, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            try
            {
                return _sc.GetHtml(Url, Encode, ProxyServer, Referer, Headers, ref CookieCollection, ref CookieContainer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The shorter overloads leave encoding, proxy and referer to the defaults of the inner
        /// instance.
        /// </summary>
        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData)
        {
            try
            {
                return _sc.PostHtml(Url, PostData);

            }
            catch
            {
                throw;
            }
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, Encoding Encode)
        {
            try
            {
                return _sc.PostHtml(Url, PostData, Encode);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, Encoding Encode, WebProxyServer ProxyServer)
        {
            try
            {
                return _sc.PostHtml(Url, PostData, Encode, ProxyServer);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, Encoding Encode, WebProxyServer ProxyServer, string Referer)
        {
            try
            {
                return _sc.PostHtml(Url, PostData, Encode, ProxyServer, Referer);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, Encoding Encode, WebProxyServer ProxyServer, string Referer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            try
            {
                return _sc.PostHtml(Url, PostData, Encode, ProxyServer, Referer, ref CookieCollection, ref CookieContainer);
            }
            catch
            {
                throw;
            }
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, Encoding Encode, WebProxyServer ProxyServer, string Referer, Dictionary<string, string> Headers, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            try
            {
                // Builds the header object the inner PostHtml expects from the caller's plain
                // dictionary.
                HttpHeader<string> httpHeaders = new HttpHeader<string>();
                // A null Headers counts as an empty dictionary, so the inner call still gets an
                // HttpHeader object, just with no items, instead of a NullReferenceException from
                // the loop.
                foreach (KeyValuePair<string, string> header in Headers ?? new Dictionary<string, string>()) httpHeaders.Items[header.Key] = header.Value;
                return _sc.PostHtml(Url, PostData, Encode, ProxyServer, Referer, httpHeaders, ref CookieCollection, ref CookieContainer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the proxy overload with an empty proxy string.
        /// </summary>
        public string SecurityLogin(string Url, string ItemUserID, string UserID, string ItemUserPassword, string UserPassword, string Encode, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer, params string[] Params)
        {
            // Returned only after the inner call succeeds, because every failure leaves through
            // the throw in the catch block.
            string result = string.Empty;

            try
            {
                // The empty string takes the place of a proxy. Params is passed on as an array, so
                // callers can add extra values after the cookie arguments.
                result = _sc.SecurityLogin(Url, ItemUserID, UserID, ItemUserPassword, UserPassword, Encode, "", ref CookieCollection, ref CookieContainer, Params);
            }
            catch (Exception Exception)
            {
                // Any failure comes back as an ArgumentException that carries only the message;
                // the original exception type and stack are not kept.
                throw new ArgumentException(Exception.Message);
            }

            return result;
        }

        /// <summary>
        /// ProxyServer is a plain string here, while GetHtml and PostHtml take a WebProxyServer
        /// object for the same purpose.
        /// </summary>
        public string SecurityLogin(string Url, string ItemUserID, string UserID, string ItemUserPassword, string UserPassword, string Encode, string ProxyServer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer, params string[] Params)
        {
            string result = string.Empty;

            try
            {
                result = _sc.SecurityLogin(Url, ItemUserID, UserID, ItemUserPassword, UserPassword, Encode, ProxyServer, ref CookieCollection, ref CookieContainer, Params);
            }
            catch (Exception Exception)
            {
                throw new ArgumentException(Exception.Message);
            }

            return result;
        }

        /// <summary>
        /// The overload without Encode leaves the character encoding to the inner object. Keys and
        /// Values go through as two separate arrays.
        /// </summary>
        public string EncodePostData(string[] Keys, string[] Values)
        {
            return _sc.EncodePostData(Keys, Values);
        }

        public string EncodePostData(string[] Keys, string[] Values, string Encode)
        {
            return _sc.EncodePostData(Keys, Values, Encode);
        }

        public string RemoveHtmlCode(string HtmlSource)
        {
            // Line breaks are kept; use the bool overload to remove them.
            return _sc.RemoveHtmlCode(HtmlSource, false);
        }

        public string RemoveHtmlCode(string HtmlSource, bool RemoveCarriageReturn)
        {
            return _sc.RemoveHtmlCode(HtmlSource, RemoveCarriageReturn);
        }

        /// <summary>
        /// By C# overload rules, RemoveHtmlCode(html) picks the one-argument overload, not this one
        /// with an empty array. A single bool argument picks the bool overload, and string
        /// arguments land here.
        /// </summary>
        public string RemoveHtmlCode(string HtmlSource, params string[] Elements)
        {
            return _sc.RemoveHtmlCode(HtmlSource, Elements);
        }

        /// <summary>
        /// The HTML and both marker strings go through unchanged, and the inner object's array is
        /// returned as it is.
        /// </summary>
        public string[] FindText(string _strHtml, string _strFrom, string _strTo)
        {
            return _sc.FindText(_strHtml, _strFrom, _strTo);
        }

        /// <summary>
        /// The decision is made by the inner instance; this only passes the exception on.
        /// </summary>
        public bool IsPendingError(Exception Exception)
        {
            return _sc.IsPendingError(Exception);
        }

        /// <summary>
        /// The DataSet comes straight from the inner object. This overload passes no withoutComment
        /// flag, so that choice rests with the inner object's one-argument form.
        /// </summary>
        public System.Data.DataSet ParseToDataSet(string html)
        {
            return _sc.ParseToDataSet(html);
        }

        public System.Data.DataSet ParseToDataSet(string html, bool withoutComment)
        {
            return _sc.ParseToDataSet(html, withoutComment);
        }

        /// <summary>
        /// Takes tableHtml where ParseToDataSet takes html. Both pairs of overloads forward
        /// unchanged and differ only in whether withoutComment is passed.
        /// </summary>
        public System.Data.DataTable ParseToDataTable(string tableHtml)
        {
            return _sc.ParseToDataTable(tableHtml);
        }

        public System.Data.DataTable ParseToDataTable(string tableHtml, bool withoutComment)
        {
            return _sc.ParseToDataTable(tableHtml, withoutComment);
        }
    }
}
