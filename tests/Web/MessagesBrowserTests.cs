using System;
using System.Diagnostics;
using System.IO;
using IXVIVEX.Tests.WebControls;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    /// <summary>
    /// The message box and notification bar scripts of IXVIVEX.Web (its web resources) in a
    /// browser, on the sample site started by run.sh on a free loopback port.
    /// </summary>
    public class MessagesBrowserTests
    {
        private static readonly string Port = FreePort();

        private static string FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            return port;
        }

        private static void RunSite(string Argument)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "IXVIVEX.sln"))) dir = Path.GetDirectoryName(dir);
            var start = new ProcessStartInfo("bash", Path.Combine(dir, "examples/WebSite/run.sh") + " " + Argument) { UseShellExecute = false };
            start.EnvironmentVariables["SITE_PORT"] = Port;
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void MessageBoxAndNotificationBarShowTheirTextAndGoAway()
        {
            RunSite("");
            try
            {
                using (var browser = new Browser())
                {
                    // the first request compiles the page
                    new System.Net.WebClient().DownloadString("http://127.0.0.1:" + Port + "/Messages.aspx");
                    browser.Go("http://127.0.0.1:" + Port + "/Messages.aspx");
                    Assert.True(browser.WaitFor("window.MessageBox && window.jQuery && jQuery.NotificationBar"));
                    browser.Mouse("input[value=MessageBox]");
                    Assert.Equal("Messages|Message text", browser.Eval("$('.ix-MessageBox-title').text() + '|' + $('.ix-MessageBox-text').text()"));
                    browser.Mouse(".ix-MessageBox input");
                    Assert.Equal(0, browser.Eval("$('.ix-MessageBox').length"));

                    browser.Mouse("input[value=NotificationBar]");
                    Assert.Equal("Notification text", browser.Eval("$('.ix-NotificationBar').text()"));
                    Assert.True(browser.WaitFor("$('.ix-NotificationBar').length == 0"));
                }
            }
            finally
            {
                RunSite("stop");
            }
        }
    }
}
