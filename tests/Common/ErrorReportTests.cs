/*
 * Builds an HTML report from a thrown exception that has an inner one, and checks that the report
 * is a whole document naming both exception types, the throwing method and the HTML-encoded
 * message.
 */
using System;
using Xunit;
using IXVIVEX.Common;

namespace IXVIVEX.Tests.Common
{
    public class ErrorReportTests
    {
        [Fact]
        public void ReportNamesTypeMessageStackAndInnerException()
        {
            Exception caught;
            try { throw new InvalidOperationException("outer <b>", new ArgumentException("inner")); }
            catch (Exception ex) { caught = ex; }

            string html = new ErrorReport().GetErrorReportHtml(caught);
            Assert.StartsWith("<!DOCTYPE html>", html);
            Assert.Contains("System.InvalidOperationException", html);
            Assert.Contains("outer &lt;b&gt;", html);
            Assert.Contains(nameof(ReportNamesTypeMessageStackAndInnerException), html);
            Assert.Contains("System.ArgumentException", html);
            Assert.EndsWith("</html>", html);
        }
    }
}
