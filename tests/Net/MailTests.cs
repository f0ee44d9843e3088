/*
 * Checks mail delivery end to end on loopback addresses. A DnsResponder answers MX and A queries,
 * and an SmtpSink records each SMTP transaction it receives. The sends go through
 * LoopbackMail.RunInFreshDomain, and the tests then check the sink's envelopes, headers and
 * decoded bodies. The DNS test needs no sink and checks the MX ordering and error cases directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IXVIVEX.Common.Net;
using IXVIVEX.International;
using Xunit;

namespace IXVIVEX.Tests.Net
{
    /// <summary>
    /// xUnit runs classes in the same collection one after another, so these tests never share the
    /// loopback DNS address with another class in this collection at the same time.
    /// </summary>
    [Collection(LoopbackMail.Collection)]
    public class MailTests
    {
        /// <summary>
        /// One address serves as both the DNS server and, in the MX answers, the SMTP host the sink
        /// listens on.
        /// </summary>
        const string Address = LoopbackMail.DnsAddress;
        /// <summary>
        /// The string is 35 characters repeated 60 times, so 2100 characters with no line break,
        /// which is long enough to test the 998-character line check.
        /// </summary>
        static readonly string HtmlBody = string.Concat(Enumerable.Repeat("<p>Numbers are <b>up</b> again.</p>", 60));

        /// <summary>
        /// Builds one MX answer as a (preference, host) pair for the responder's table.
        /// </summary>
        static KeyValuePair<int, string> Mx(int preference, string host)
        {
            return new KeyValuePair<int, string>(preference, host);
        }

        [Fact]
        public void DnsLooksUpMxByPreferenceAndA()
        {
            using (var responder = new DnsResponder(Address))
            {
                // Preferences are given out of order (300, 5, 50), so the expected result proves
                // Lookup sorts by ascending preference: 5, 50, 300.
                responder.Mx["example.test"] = new[] { Mx(300, "mx2.example.test"), Mx(5, "mx0.example.test"), Mx(50, "mx1.example.test") };
                responder.A["mx1.example.test"] = "127.0.0.8";
                var dns = new DNS { DnsServer = Address };

                Assert.Equal(new[] { "mx0.example.test", "mx1.example.test", "mx2.example.test" }, dns.Lookup("example.test", DNS.RecordType.MX).Cast<string>());
                Assert.Equal(new[] { "127.0.0.8" }, dns.Lookup("mx1.example.test", DNS.RecordType.A).Cast<string>());
                // A name the responder has no MX answer for makes Lookup throw rather than return
                // an empty list.
                Assert.Throws<ArgumentException>(() => dns.Lookup("nowhere.test", DNS.RecordType.MX));
            }
        }

        /// <summary>
        /// Sends two messages: an HTML one to two To recipients, one with a display name, and a
        /// text one to one To and two Cc recipients. The sink sees five transactions, one per
        /// recipient.
        /// </summary>
        static void SendHtmlAndText()
        {
            var mail = new EmailMessage { From = "Sender <sender@origin.test>", Subject = "Quarterly report", Body = HtmlBody };
            mail.To.Add("alice@example.test");
            mail.To.Add("Bob <bob@example.test>");
            new SMTPServer { EmailMessage = mail }.Send();

            mail = new EmailMessage { From = "sender@origin.test", Subject = "Plain", Body = "Just text.", MessageType = EmailMessage.EmailType.Text };
            mail.To.Add("carol@example.test");
            mail.Cc.Add("dave@example.test");
            mail.Cc.Add("Erin <erin@example.test>");
            new SMTPServer { EmailMessage = mail }.Send();
        }

        [Fact]
        public void SendReachesTheMxFoundThroughDns()
        {
            using (var responder = new DnsResponder(Address))
            using (var sink = new SmtpSink(Address))
            {
                // Preference 10 points at the sink's address and is lower than the backup's 20.
                responder.Mx["example.test"] = new[] { Mx(20, "backup.example.test"), Mx(10, Address) };
                LoopbackMail.RunInFreshDomain(SendHtmlAndText);

                // Each recipient gets its own transaction, in To-then-Cc order, and only the bare
                // address goes into the envelope.
                Assert.Equal(new[] { "alice@example.test", "bob@example.test", "carol@example.test", "dave@example.test", "erin@example.test" }, sink.Messages.Select(m => m.To.Single()));
                foreach (var received in sink.Messages.Take(2))
                {
                    Assert.Equal("sender@origin.test", received.From);
                    // The envelope sender is the bare address, while the From header keeps the
                    // display name. A second recipient folds onto a continuation line that starts
                    // with a space.
                    Assert.Contains("Subject: Quarterly report\r\nTo: alice@example.test,\r\n Bob <bob@example.test>\r\nFrom: Sender <sender@origin.test>\r\n", received.Data);
                    Assert.Contains("Content-Type: text/html", received.Data);
                    Assert.Equal(HtmlBody, LoopbackMail.DecodeBody(received.Data));
                    // RFC 5322 caps a line at 998 characters, so the 2100-character body must have
                    // been encoded or wrapped.
                    Assert.All(received.Data.Split('\n'), line => Assert.True(line.Length <= 998));
                    // The data must end with the closing MIME boundary, which is the declared
                    // boundary with "--" before and after it.
                    Assert.EndsWith("\r\n--" + Regex.Match(received.Data, "boundary=(\\S+)").Groups[1].Value + "--", received.Data);
                }

                Assert.Contains("To: carol@example.test\r\nCc: dave@example.test,\r\n Erin <erin@example.test>\r\nFrom: sender@origin.test\r\n", sink.Messages[2].Data);
                Assert.Matches(@"\r\nDate: \d{1,2} [A-Z][a-z]{2} \d{4} \d\d:\d\d:\d\d [+-]\d{4}\r\n", sink.Messages[2].Data);
                Assert.Contains("Content-Type: text/plain", sink.Messages[2].Data);
                Assert.Equal("Just text.", LoopbackMail.DecodeBody(sink.Messages[2].Data));

                // A message with no recipients throws before anything is sent, so the sink still
                // holds only the five earlier messages.
                var ex = Assert.Throws<SmtpException>(() => new SMTPServer { EmailMessage = new EmailMessage { From = "sender@origin.test", Subject = "s", Body = "b" } }.Send());
                Assert.Equal(LanguageManager.GetString("You_have_to_specify_email_receiver_s_address"), ex.Message);
                Assert.Equal(5, sink.Messages.Count);
            }
        }

        [Fact]
        public void SendReadsAGreetingThatComesInTwoPackets()
        {
            using (var responder = new DnsResponder(Address))
            using (var sink = new SmtpSink(Address) { GreetingFirstLine = "220-sink.example.test" })
            {
                responder.Mx["example.test"] = new[] { Mx(10, Address) };
                LoopbackMail.RunInFreshDomain(SendHtmlAndText);

                Assert.Equal(5, sink.Messages.Count);
            }
        }

        static void SendOne()
        {
            var mail = new EmailMessage { From = "sender@origin.test", Subject = "Retry", Body = "Sent on the third try." };
            mail.To.Add("dave@example.test");
            // TraceSmtpLog makes this send write the SMTP trace log that the retry test checks.
            new SMTPServer { EmailMessage = mail, TraceSmtpLog = true }.Send();
        }

        [Fact]
        public void SendAsksDnsAgainWhenItDoesNotAnswer()
        {
            // With the first two queries unanswered, a successful send needs exactly three
            // queries.
            using (var responder = new DnsResponder(Address) { Unanswered = 2 })
            using (var sink = new SmtpSink(Address))
            {
                responder.Mx["example.test"] = new[] { Mx(10, Address) };
                // today's trace log is past 5 MB, so the trace goes on in the next file
                string log = Path.Combine(System.Windows.Forms.Application.StartupPath, "log"), today = "SmtpTrace." + DateTime.Now.ToString("yyyyMMdd") + ".";
                Directory.CreateDirectory(log);
                // 5242881 bytes is one byte more than 5 × 1024 × 1024, so today's 000000 file is
                // already over the limit.
                File.WriteAllBytes(Path.Combine(log, today + "000000.log"), new byte[5242881]);
                try
                {
                    LoopbackMail.RunInFreshDomain(SendOne);
                    Assert.Contains("Smtp trace started", File.ReadAllText(Path.Combine(log, today + "000001.log")));
                }
                finally
                {
                    // Only today's SmtpTrace files are deleted, and in finally, so a failing send
                    // does not leave a full log for the next run.
                    Array.ForEach(Directory.GetFiles(log, today + "*"), File.Delete);
                }

                Assert.Equal(3, responder.Queries);
                Assert.Equal("dave@example.test", sink.Messages.Single().To.Single());
            }
        }
    }
}
