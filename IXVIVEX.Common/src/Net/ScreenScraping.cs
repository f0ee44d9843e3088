/*
 * Fetches pages by GET or posts forms by POST, then pulls text and tables out of the returned HTML
 * with regular expressions. Every GetHtml and PostHtml overload funnels into the private Request
 * method, which builds the HttpWebRequest, sends any form body, buffers and decodes the response,
 * and merges cookies. Overloads without cookie arguments pass _cookieContainer by ref, so cookies
 * set by one response go out with later requests from the same instance. CurrentWebRequest and
 * CurrentWebResponse are overwritten on every call. ParseToDataSet cuts the HTML into table
 * fragments and hands each to ParseToDataTable, which cleans each cell with RemoveHtmlCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using IXVIVEX.Common.Models;
using WebResponse = IXVIVEX.Common.Models.WebResponse;

namespace IXVIVEX.Common.Net
{
    /// <summary>
    /// 웹 페이지를 가져오거나(GET) 폼을 전송(POST)하고, 받은 HTML에서 텍스트와 테이블을 추출합니다.
    /// 쿠키를 넘기지 않는 오버로드는 이 인스턴스의 쿠키 컨테이너를 써서, 같은 인스턴스의 호출 사이에 세션이 이어집니다.
    /// </summary>
    public class ScreenScraping
    {
        #region 멤버 변수
        /// <summary>
        /// Passed by ref to Request, which only replaces a null container, so this initialized
        /// instance stays the same object for the instance's lifetime.
        /// </summary>
        private CookieContainer _cookieContainer = new CookieContainer();
        #endregion

        #region 속성
        /// <summary>
        /// 마지막 호출이 만든 요청
        /// </summary>
        public HttpWebRequest CurrentWebRequest { get; private set; }

        /// <summary>
        /// 마지막 호출이 받은 응답
        /// </summary>
        public HttpWebResponse CurrentWebResponse { get; private set; }
        #endregion

        #region GetHtml
        public WebResponse GetHtml(string Url)
        {
            // Null encoding, proxy and referer mean: decode by the response charset or UTF-8,
            // connect directly, and send no Referer header.
            return GetHtml(Url, null, null, null);
        }

        /// <summary>
        /// Encode가 null이면 응답의 charset을, 그것도 없으면 UTF-8을 씁니다.
        /// </summary>
        public WebResponse GetHtml(string Url, System.Text.Encoding Encode)
        {
            return GetHtml(Url, Encode, null, null);
        }

        /// <summary>
        /// ProxyServer가 null이거나 IpAddress가 비어 있으면 프록시 없이 바로 접속합니다.
        /// </summary>
        public WebResponse GetHtml(string Url, System.Text.Encoding Encode, WebProxyServer ProxyServer)
        {
            return GetHtml(Url, Encode, ProxyServer, null);
        }

        public WebResponse GetHtml(string Url, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer)
        {
            CookieCollection cookieCollection = null;
            // A fresh null collection is passed each time. Request fills it with the response
            // cookies, but it is then discarded, so the session relies on _cookieContainer alone.
            return GetHtml(Url, Encode, ProxyServer, Referer, null, ref cookieCollection, ref _cookieContainer);
        }

        public WebResponse GetHtml(string Url, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            return GetHtml(Url, Encode, ProxyServer, Referer, null, ref CookieCollection, ref CookieContainer);
        }

        /// <summary>
        /// CookieContainer가 null이면 새로 만들어 돌려줍니다. CookieCollection에는 이번 응답에서 서버가 보낸 쿠키가 더해집니다.
        /// </summary>
        public WebResponse GetHtml(string Url, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer, HttpHeader<string> Headers, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            // A null body makes Request skip the form content type and the request stream.
            return Request(Url, "GET", null, Encode, ProxyServer, Referer, Headers, ref CookieCollection, ref CookieContainer);
        }
        #endregion

        #region PostHtml
        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData)
        {
            return PostHtml(Url, PostData, null, null, null);
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, System.Text.Encoding Encode)
        {
            return PostHtml(Url, PostData, Encode, null, null);
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, System.Text.Encoding Encode, WebProxyServer ProxyServer)
        {
            return PostHtml(Url, PostData, Encode, ProxyServer, null);
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer)
        {
            CookieCollection cookieCollection = null;
            // As with GetHtml, the temporary collection is discarded and cookies persist through
            // _cookieContainer.
            return PostHtml(Url, PostData, Encode, ProxyServer, Referer, ref cookieCollection, ref _cookieContainer);
        }

        /// <summary>
        /// PostData는 application/x-www-form-urlencoded로 보냅니다. 값은 Encode(없으면 UTF-8)로 URL 인코딩됩니다.
        /// </summary>
        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            return PostHtml(Url, PostData, Encode, ProxyServer, Referer, null, ref CookieCollection, ref CookieContainer);
        }

        public WebResponse PostHtml(string Url, Dictionary<string, string> PostData, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer, HttpHeader<string> Headers, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            // UTF-8 is substituted only for building the form. The caller's Encode, which may be
            // null, still goes to Request, so the response is decoded from its own charset when
            // Encode is null.
            System.Text.Encoding encoding = Encode ?? System.Text.Encoding.UTF8;
            // A dictionary's Keys and Values enumerate in the same order, so the two arrays stay
            // paired index by index.
            string postData = EncodePostData(new List<string>(PostData.Keys).ToArray(), new List<string>(PostData.Values).ToArray(), encoding.WebName);

            return Request(Url, "POST", encoding.GetBytes(postData), Encode, ProxyServer, Referer, Headers, ref CookieCollection, ref CookieContainer);
        }
        #endregion

        #region SecurityLogin
        /// <summary>
        /// 아이디/비밀번호 입력항목 이름(ItemUserID, ItemUserPassword)과 값으로 로그인 폼을 POST하고 응답 HTML을 돌려줍니다.
        /// Params는 함께 보낼 "이름=값" 항목, ProxyServer는 "주소:포트"(빈 문자열이면 프록시 없음), Encode는 인코딩 이름입니다.
        /// </summary>
        public string SecurityLogin(string Url, string ItemUserID, string UserID, string ItemUserPassword, string UserPassword, string Encode, string ProxyServer, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer, params string[] Params)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            // Add throws ArgumentException if ItemUserID and ItemUserPassword are the same name.
            postData.Add(ItemUserID, UserID);
            postData.Add(ItemUserPassword, UserPassword);

            // Each param is split at its first '=': "a=b=c" gives key "a" and value "b=c", while
            // "flag" gives key "flag" with an empty value. The indexer lets a param overwrite the
            // ID or password entry, or an earlier param with the same name.
            foreach (string param in Params ?? new string[0])
            {
                int index = param.IndexOf('=');
                postData[index < 0 ? param : param.Substring(0, index)] = index < 0 ? "" : param.Substring(index + 1);
            }

            WebProxyServer proxy = null;
            if (!string.IsNullOrEmpty(ProxyServer))
            {
                // "host:8080" yields port 8080 and "host" falls back to 80. Parts after a second
                // colon are ignored, and a non-numeric port makes Convert.ToInt32 throw
                // FormatException.
                string[] address = ProxyServer.Split(':');
                proxy = new WebProxyServer(address[0], address.Length > 1 ? Convert.ToInt32(address[1]) : 80);
            }

            // An empty name leaves the encoding null so Request uses the response charset. An
            // unknown name throws ArgumentException from GetEncoding.
            System.Text.Encoding encoding = string.IsNullOrEmpty(Encode) ? null : System.Text.Encoding.GetEncoding(Encode);

            // Only the Html of the result is returned. Because Request also returns 4xx and 5xx
            // bodies, an error page comes back here like any other page.
            return PostHtml(Url, postData, encoding, proxy, null, ref CookieCollection, ref CookieContainer).Html;
        }
        #endregion

        #region EncodePostData
        public string EncodePostData(string[] Keys, string[] Values)
        {
            return EncodePostData(Keys, Values, "utf-8");
        }

        /// <summary>
        /// Keys와 Values를 같은 순서로 짝지어 "키=값&amp;키=값" 형태로 만듭니다. Encode는 URL 인코딩에 쓸 인코딩 이름입니다.
        /// </summary>
        public string EncodePostData(string[] Keys, string[] Values, string Encode)
        {
            // Throws ArgumentException for an unknown encoding name.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(Encode);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The loop runs over Keys.Length, so Values needs at least that many entries. Any
            // extra Values are ignored.
            for (int i = 0; i < Keys.Length; i++)
            {
                if (sb.Length > 0)
                    sb.Append("&");
                // HttpUtility.UrlEncode writes spaces as '+', so keys {"q","n"} with values {"a
                // b","1"} give "q=a+b&n=1".
                sb.Append(HttpUtility.UrlEncode(Keys[i], encoding)).Append("=").Append(HttpUtility.UrlEncode(Values[i], encoding));
            }

            return sb.ToString();
        }
        #endregion

        #region HTML 처리
        /// <summary>
        /// 태그, 주석, script/style 블록을 지웁니다. RemoveCarriageReturn이 true이면 줄바꿈(CR, LF)도 지웁니다.
        /// </summary>
        public string RemoveHtmlCode(string HtmlSource, bool RemoveCarriageReturn)
        {
            // Alternatives are tried in order: comments, then script or style blocks whose closing
            // tag must match the opening name via \1, then any other tag. Singleline with lazy .*?
            // lets a block span lines and stop at its first closing tag.
            // "<b>x</b><script>y</script>" becomes "x". Entities are left encoded.
            string result = Regex.Replace(HtmlSource, @"<!--.*?-->|<(script|style)\b[^>]*>.*?</\1\s*>|<[^>]*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            if (RemoveCarriageReturn)
                result = result.Replace("\r", "").Replace("\n", "");

            return result;
        }

        /// <summary>
        /// 지정한 요소(예: "font", "b")의 시작/끝 태그만 지우고 안의 내용은 남깁니다.
        /// </summary>
        public string RemoveHtmlCode(string HtmlSource, params string[] Elements)
        {
            string result = HtmlSource;

            foreach (string element in Elements)
                result = Regex.Replace(result, @"</?" + Regex.Escape(element) + @"\b[^>]*>", "", RegexOptions.IgnoreCase);

            return result;
        }

        /// <summary>
        /// _strFrom과 그 뒤의 첫 _strTo 사이의 텍스트를 나오는 순서대로 모두 돌려줍니다.
        /// </summary>
        public string[] FindText(string _strHtml, string _strFrom, string _strTo)
        {
            List<string> results = new List<string>();
            // Ordinal search matches the markers exactly, with no culture rules.
            int start = _strHtml.IndexOf(_strFrom, StringComparison.Ordinal);

            while (start > -1)
            {
                // Moves past the opening marker so the marker is not part of the result.
                start += _strFrom.Length;
                int end = _strHtml.IndexOf(_strTo, start, StringComparison.Ordinal);
                // An opening marker with no later closing marker ends the search, and its trailing
                // text is not returned.
                if (end < 0)
                    break;

                results.Add(_strHtml.Substring(start, end - start));
                // The next search starts after the closing marker, so results never overlap:
                // FindText("[a][b]", "[", "]") gives "a" and "b".
                start = _strHtml.IndexOf(_strFrom, end + _strTo.Length, StringComparison.Ordinal);
            }

            return results.ToArray();
        }

        /// <summary>
        /// 요청이 끝나지 못한 오류(시간 초과, 대기 중, 연결 실패)이면 true입니다. 다시 시도할 만한 오류인지 판단할 때 씁니다.
        /// </summary>
        public bool IsPendingError(Exception Exception)
        {
            WebException webException = Exception as WebException;

            if (webException != null)
                return webException.Status == WebExceptionStatus.Timeout || webException.Status == WebExceptionStatus.Pending || webException.Status == WebExceptionStatus.ConnectFailure;

            // Any exception that is neither a WebException nor a TimeoutException returns false.
            return Exception is TimeoutException;
        }

        public DataSet ParseToDataSet(string html)
        {
            return ParseToDataSet(html, true);
        }

        /// <summary>
        /// HTML 안의 table마다 DataTable 하나를 만듭니다. withoutComment가 true이면 주석 안의 테이블은 건너뜁니다.
        /// </summary>
        public DataSet ParseToDataSet(string html, bool withoutComment)
        {
            DataSet ds = new DataSet();

            if (withoutComment)
                html = Regex.Replace(html, @"<!--.*?-->", "", RegexOptions.Singleline);

            // Each match runs from "<table" to the first following "</table>".
            foreach (Match table in Regex.Matches(html, @"<table\b.*?</table\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                // false is passed because comments were either already stripped above or are meant
                // to be kept.
                DataTable dt = ParseToDataTable(table.Value, false);
                // The table count before adding names the tables Table0, Table1, and so on in
                // document order.
                dt.TableName = "Table" + ds.Tables.Count;
                ds.Tables.Add(dt);
            }

            return ds;
        }

        public DataTable ParseToDataTable(string tableHtml)
        {
            return ParseToDataTable(tableHtml, true);
        }

        /// <summary>
        /// 행(tr)마다 DataRow 하나를 만듭니다. th만 있는 행은 열 이름이 되고, 열 이름이 없거나 앞 열과 겹치면 Column1, Column2…가 됩니다.
        /// 셀 값은 태그를 지우고 HTML 엔터티를 푼 텍스트입니다.
        /// </summary>
        public DataTable ParseToDataTable(string tableHtml, bool withoutComment)
        {
            DataTable dt = new DataTable();

            if (withoutComment)
                tableHtml = Regex.Replace(tableHtml, @"<!--.*?-->", "", RegexOptions.Singleline);

            foreach (Match row in Regex.Matches(tableHtml, @"<tr\b[^>]*>(.*?)</tr\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                // The \1 backreference closes each cell with the same tag it opened with, td or
                // th.
                MatchCollection cells = Regex.Matches(row.Groups[1].Value, @"<(t[dh])\b[^>]*>(.*?)</\1\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                List<string> values = new List<string>();
                // Starts true only when the row has cells, so an empty row never becomes the
                // header.
                bool header = cells.Count > 0;

                foreach (Match cell in cells)
                {
                    // Cell text has its tags and line breaks removed, then entities decoded, then
                    // whitespace trimmed: "<td> A&amp;B </td>" gives "A&B".
                    values.Add(HttpUtility.HtmlDecode(RemoveHtmlCode(cell.Groups[2].Value, true)).Trim());
                    // One td cell makes the whole row data. ToLower makes the tag check
                    // case-insensitive.
                    header &= cell.Groups[1].Value.ToLower() == "th";
                }

                // Only an all-th row that arrives before any columns or rows becomes the header.
                // Later all-th rows are added as data.
                if (header && dt.Rows.Count == 0 && dt.Columns.Count == 0)
                {
                    foreach (string value in values)
                        dt.Columns.Add(dt.Columns.Contains(value) ? "" : value);
                    continue;
                }

                // A row wider than the table adds unnamed columns. A narrower row leaves its
                // trailing cells DBNull.
                while (dt.Columns.Count < values.Count)
                    dt.Columns.Add();

                dt.Rows.Add(values.ToArray());
            }

            return dt;
        }
        #endregion

        #region 요청
        private WebResponse Request(string Url, string Method, byte[] Body, System.Text.Encoding Encode, WebProxyServer ProxyServer, string Referer, HttpHeader<string> Headers, ref CookieCollection CookieCollection, ref CookieContainer CookieContainer)
        {
            // The cast assumes an http or https URL.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            this.CurrentWebRequest = request;
            // Cleared before sending, so a call that throws leaves no response from an earlier
            // call.
            this.CurrentWebResponse = null;

            request.Method = Method;
            // Gzip and deflate bodies are decompressed before they are read, so data holds the
            // plain bytes.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Referer = Referer;

            if (ProxyServer != null && !string.IsNullOrEmpty(ProxyServer.IpAddress))
            {
                WebProxy proxy = new WebProxy(ProxyServer.IpAddress, ProxyServer.Port);
                if (!string.IsNullOrEmpty(ProxyServer.UserName))
                    proxy.Credentials = new NetworkCredential(ProxyServer.UserName, ProxyServer.Password);
                request.Proxy = proxy;
            }
            else
                request.Proxy = null;

            if (CookieContainer == null)
                CookieContainer = new CookieContainer();
            if (CookieCollection != null && CookieCollection.Count > 0)
                CookieContainer.Add(request.RequestUri, CookieCollection);
            request.CookieContainer = CookieContainer;

            if (Headers != null)
            {
                // 제한된 헤더는 속성으로만 설정할 수 있습니다.
                foreach (KeyValuePair<string, string> header in Headers.Items)
                {
                    // Names are compared case-insensitively. User-Agent, Accept and Content-Type
                    // are restricted headers and can only be set through properties.
                    switch (header.Key.ToLower())
                    {
                        case "user-agent": request.UserAgent = header.Value; break;
                        case "accept": request.Accept = header.Value; break;
                        case "content-type": request.ContentType = header.Value; break;
                        default: request.Headers[header.Key] = header.Value; break;
                    }
                }
            }

            if (Body != null)
            {
                // Set after the header loop, so for POST it overrides any Content-Type header
                // passed in.
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must be set before GetRequestStream. The stream is closed before
                // GetResponse sends the request.
                request.ContentLength = Body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(Body, 0, Body.Length);
            }

            HttpWebResponse response;
            try
            {
                // Timeouts and connection failures still propagate and can be classified by
                // IsPendingError.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                // 4xx, 5xx 응답도 상태 코드와 본문을 담아 돌려줍니다.
                response = (HttpWebResponse)ex.Response;
            }
            this.CurrentWebResponse = response;

            // The response is disposed at the end of this block, so callers read status and
            // headers from the returned WebResponse.
            using (response)
            {
                byte[] data;
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    // The whole body is buffered in memory before it is decoded.
                    stream.CopyTo(memory);
                    data = memory.ToArray();
                }

                System.Text.Encoding encoding = Encode;
                if (encoding == null)
                {
                    try
                    {
                        // Without a charset in Content-Type, UTF-8 is used. With "text/html;
                        // charset=euc-kr", GetEncoding("euc-kr") is used, and an unknown charset
                        // name falls to the catch below.
                        encoding = (response.ContentType ?? "").IndexOf("charset=", StringComparison.OrdinalIgnoreCase) < 0 ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(response.CharacterSet);
                    }
                    catch (ArgumentException)
                    {
                        encoding = System.Text.Encoding.UTF8;
                    }
                }

                if (CookieCollection == null)
                    CookieCollection = new CookieCollection();
                // Cookies accumulate in the caller's collection across calls that pass the same
                // one.
                CookieCollection.Add(response.Cookies);

                // The decoded text and the raw bytes are both returned, so a caller can decode
                // again with another encoding.
                return new WebResponse(response.StatusCode, response.StatusDescription, response.ResponseUri, response.ContentEncoding, encoding.GetString(data), response.CharacterSet, data, response.Headers);
            }
        }
        #endregion
    }
}
