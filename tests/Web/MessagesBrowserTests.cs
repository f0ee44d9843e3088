using IXVIVEX.Tests.WebControls;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    /// <summary>
    /// The message box and notification bar scripts of IXVIVEX.Web (its web resources) in a
    /// browser, on the sample site started by run.sh on a free loopback port.
    /// </summary>
    public class MessagesBrowserTests : IClassFixture<Site>
    {
        private readonly Site _site;

        public MessagesBrowserTests(Site site)
        {
            _site = site;
        }

        [Fact]
        public void MessageBoxAndNotificationBarShowTheirTextAndGoAway()
        {
            Browser browser = _site.Browser;
            // the first request compiles the page
            new System.Net.WebClient().DownloadString(_site.Url + "Messages.aspx");
            browser.Go(_site.Url + "Messages.aspx");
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
}
