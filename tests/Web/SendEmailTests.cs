/*
 * Sends HTML mail through BasePage.SendEmail inside TestSite and checks the SmtpSink. The site's
 * DnsServer setting points at the loopback DNS responder, which sends example.test to the sink at
 * 127.0.0.10.
 */
using System.Collections.Generic;
using System.Linq;
using IXVIVEX.Tests.Net;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    [Collection(LoopbackMail.Collection)]
    public class SendEmailTests
    {
        [Fact]
        public void BasePageSendsHtmlMailToTheMxOfTheRecipients()
        {
            using (var responder = new DnsResponder(LoopbackMail.DnsAddress))
            using (var sink = new SmtpSink("127.0.0.10"))
            {
                // The MX host is the sink's own address.
                responder.Mx["example.test"] = new[] { new KeyValuePair<int, string>(10, "127.0.0.10") };
                TestSite.Site.Run(() =>
                {
                    BasePageTests.Designed<IXVIVEX.Web.BasePage>().SendEmail("sender@origin.test", "alice@example.test", "bob@example.test", "Report", "<p>Numbers</p>");
                    return null;
                });

                // The order of the transactions is not asserted, so the recipients are sorted
                // before comparing.
                Assert.Equal(new[] { "alice@example.test", "bob@example.test" }, sink.Messages.SelectMany(m => m.To).OrderBy(t => t));
                Assert.All(sink.Messages, m => Assert.Equal("sender@origin.test", m.From));
                Assert.Contains("Subject: Report\r\n", sink.Messages[0].Data);
                Assert.Contains("Content-Type: text/html", sink.Messages[0].Data);
                Assert.Equal("<p>Numbers</p>", LoopbackMail.DecodeBody(sink.Messages[0].Data));
            }
        }
    }
}
