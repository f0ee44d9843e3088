/*
 * Builds an HTML error report as a string: first a table of environment details, taken from
 * Miscellaneous plus the request URL and client IP when there is one, then one table for each
 * exception in the InnerException chain. Each row goes through AppendRow, which HTML-encodes the
 * value.
 */
using System;
using System.Text;
using System.Web;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 예외에 대한 오류보고서(영문 HTML 문서)
    /// </summary>
    public class ErrorReport
    {
        /// <summary>
        /// 예외와 그 InnerException들, 실행 환경을 담은 HTML 문서를 반환한다.
        /// </summary>
        public string GetErrorReportHtml(Exception Exception)
        {
            StringBuilder html = new StringBuilder();

            html.Append("<!DOCTYPE html>\r\n<html>\r\n<head><meta charset=\"utf-8\" /><title>Error Report</title></head>\r\n<body style=\"font-family: Verdana, Arial, sans-serif; font-size: 12px;\">\r\n");
            html.Append("<h2>Error Report</h2>\r\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\">\r\n");
            AppendRow(html, "Date", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            AppendRow(html, "Computer", Miscellaneous.GetComputerName());
            AppendRow(html, "User", Miscellaneous.GetUserName());
            AppendRow(html, "Application", Miscellaneous.GetAppName() + " " + Miscellaneous.GetAppVersion());
            AppendRow(html, "OS", Miscellaneous.GetOSFriendlyVersion() + " (" + Miscellaneous.GetOSDetailVersion() + ")");
            // HttpContext.Current is null outside an ASP.NET request, so the URL and client IP
            // rows appear only for web requests.
            if (HttpContext.Current != null)
            {
                AppendRow(html, "URL", HttpContext.Current.Request.Url.ToString());
                AppendRow(html, "Client IP", HttpContext.Current.Request.UserHostAddress);
            }
            html.Append("</table>\r\n");

            // Walks from the outermost exception inward. For example, an exception wrapping one
            // inner exception yields two tables, headed Exception and then Inner Exception. A null
            // argument yields only the environment table.
            for (Exception ex = Exception; ex != null; ex = ex.InnerException)
            {
                // The reference comparison singles out the outermost exception for the first
                // heading.
                html.Append(ex == Exception ? "<h3>Exception</h3>\r\n" : "<h3>Inner Exception</h3>\r\n");
                html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\">\r\n");
                AppendRow(html, "Type", ex.GetType().FullName);
                AppendRow(html, "Message", ex.Message);
                AppendRow(html, "Source", ex.Source);
                AppendRow(html, "Target Site", ex.TargetSite == null ? "" : ex.TargetSite.ToString());
                AppendRow(html, "Help Link", ex.HelpLink);
                // The stack trace sits in a pre element so its line breaks survive.
                html.Append("<tr><th align=\"left\" valign=\"top\">Stack Trace</th><td><pre>").Append(HttpUtility.HtmlEncode(ex.StackTrace)).Append("</pre></td></tr>\r\n");
                html.Append("</table>\r\n");
            }

            html.Append("</body>\r\n</html>");
            return html.ToString();
        }

        private static void AppendRow(StringBuilder Html, string Name, string Value)
        {
            // The value is HTML-encoded, so message text such as "<T>" shows literally.
            Html.Append("<tr><th align=\"left\" valign=\"top\">").Append(Name).Append("</th><td>").Append(HttpUtility.HtmlEncode(Value)).Append("</td></tr>\r\n");
        }
    }
}
