using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace IXVIVEX.Tests.Net
{
    /// <summary>
    /// SMTPServer asks the DNS server that appSettings "DnsServer" names: tests/App.config points it at
    /// DnsAddress. Test classes that send mail join this collection, run their DnsResponder there and
    /// their SmtpSink on an address of their own that their MX record names, and send through
    /// RunInFreshDomain.
    /// </summary>
    [CollectionDefinition(LoopbackMail.Collection)]
    public class LoopbackMail
    {
        public const string Collection = "Loopback mail";
        public const string DnsAddress = "127.0.0.7";

        /// <summary>
        /// Runs a static method in a new AppDomain with the tests' config file. Under Mono, once any test
        /// has loaded System.Web's HttpRuntime, ConfigurationManager no longer reads that file in the
        /// test host's own AppDomain. Fails before the call if "DnsServer" is not read as DnsAddress,
        /// so no send ever falls back to the DNS server address the code fixes.
        /// </summary>
        public static void RunInFreshDomain(CrossAppDomainDelegate action)
        {
            AppDomainSetup current = AppDomain.CurrentDomain.SetupInformation;
            AppDomain domain = AppDomain.CreateDomain("mail", null, new AppDomainSetup { ApplicationBase = current.ApplicationBase, ConfigurationFile = current.ConfigurationFile });
            try
            {
                domain.DoCallBack(CheckDnsSetting);
                domain.DoCallBack(action);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void CheckDnsSetting()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["DnsServer"] != DnsAddress)
                throw new InvalidOperationException("appSettings DnsServer is not " + DnsAddress);
        }

        /// <summary>Decodes the base64 body of a single-part message or of the one part of a multipart message.</summary>
        public static string DecodeBody(string data)
        {
            string[] lines = data.Split(new[] { "\r\n" }, StringSplitOptions.None);
            var body = lines.Skip(Array.LastIndexOf(lines, "") + 1).TakeWhile(l => !l.StartsWith("--"));
            return Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(body)));
        }
    }

    /// <summary>
    /// DNS responder on UDP address:53. Answers MX and A questions from its tables; any other name gets NXDOMAIN.
    /// </summary>
    public sealed class DnsResponder : IDisposable
    {
        public readonly Dictionary<string, KeyValuePair<int, string>[]> Mx = new Dictionary<string, KeyValuePair<int, string>[]>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> A = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Questions received so far, and how many of the first ones go unanswered.</summary>
        public int Queries, Unanswered;
        readonly UdpClient _udp;

        public DnsResponder(string address)
        {
            _udp = new UdpClient(new IPEndPoint(IPAddress.Parse(address), 53));
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = new IPEndPoint(IPAddress.Any, 0);
                        byte[] answer = Answer(_udp.Receive(ref client));
                        if (++Queries > Unanswered)
                            _udp.Send(answer, answer.Length, client);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        byte[] Answer(byte[] query)
        {
            int pos = 12;
            var labels = new List<string>();
            for (int len = query[pos]; len > 0; len = query[pos])
            {
                labels.Add(Encoding.ASCII.GetString(query, pos + 1, len));
                pos += len + 1;
            }
            string name = string.Join(".", labels);
            int type = query[pos + 2];
            pos += 5;

            var records = new List<byte[]>();
            if (type == 15 && Mx.ContainsKey(name))
                foreach (var mx in Mx[name])
                {
                    var data = new List<byte> { (byte)(mx.Key >> 8), (byte)mx.Key };
                    foreach (string label in mx.Value.Split('.'))
                    {
                        data.Add((byte)label.Length);
                        data.AddRange(Encoding.ASCII.GetBytes(label));
                    }
                    data.Add(0);
                    records.Add(data.ToArray());
                }
            else if (type == 1 && A.ContainsKey(name))
                records.Add(IPAddress.Parse(A[name]).GetAddressBytes());

            var reply = new List<byte> { query[0], query[1], 0x81, (byte)(records.Count > 0 ? 0x80 : 0x83), 0, 1, 0, (byte)records.Count, 0, 0, 0, 0 };
            for (int i = 12; i < pos; i++)
                reply.Add(query[i]);
            foreach (byte[] data in records)
            {
                reply.AddRange(new byte[] { 0xC0, 12, 0, (byte)type, 0, 1, 0, 0, 0x0E, 0x10, 0, (byte)data.Length });
                reply.AddRange(data);
            }
            return reply.ToArray();
        }

        public void Dispose()
        {
            _udp.Close();
        }
    }

    public class ReceivedMail
    {
        public string From;
        public List<string> To = new List<string>();
        public string Data;
    }

    /// <summary>
    /// SMTP server on TCP address:25 that accepts every message and keeps it in Messages.
    /// </summary>
    public sealed class SmtpSink : IDisposable
    {
        public readonly List<ReceivedMail> Messages = new List<ReceivedMail>();
        /// <summary>When set, the first line of a two-line greeting, sent in a packet of its own.</summary>
        public string GreetingFirstLine;
        readonly TcpListener _listener;

        public SmtpSink(string address)
        {
            _listener = new TcpListener(IPAddress.Parse(address), 25);
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient client = _listener.AcceptTcpClient())
                            Serve(client.GetStream());
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        void Serve(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            var mail = new ReceivedMail();
            if (GreetingFirstLine != null)
            {
                writer.WriteLine(GreetingFirstLine);
                Thread.Sleep(200);
            }
            writer.WriteLine("220 sink ready");
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                string address = line.IndexOf('<') < 0 ? null : line.Substring(line.IndexOf('<') + 1).TrimEnd('>');
                if (line.StartsWith("MAIL FROM:"))
                    mail.From = address;
                else if (line.StartsWith("RCPT TO:"))
                    mail.To.Add(address);
                else if (line == "DATA")
                {
                    writer.WriteLine("354 go ahead");
                    var data = new List<string>();
                    for (string l = reader.ReadLine(); l != "."; l = reader.ReadLine())
                        data.Add(l);
                    mail.Data = string.Join("\r\n", data);
                    lock (Messages)
                        Messages.Add(mail);
                    mail = new ReceivedMail();
                }
                else if (line == "QUIT")
                {
                    writer.WriteLine("221 bye");
                    // the next connection is served only once the client has closed this one
                    reader.ReadLine();
                    return;
                }
                writer.WriteLine("250 ok");
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
