/*
 * Resolves A or MX records for a domain by building a DNS query by hand, sending it to a DNS
 * server over UDP port 53 and parsing the raw reply. Lookup stores the reply in the resp field,
 * and the private helpers ReadByte, GetARecord and GetMXRecord then walk that buffer by byte
 * offset, so they only make sense after a reply has been received. MX results come back as
 * exchange host names sorted by preference, and A results as dotted addresses in reply order. A
 * receive timeout surfaces as SmtpException, while malformed or empty replies raise
 * ArgumentException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace IXVIVEX.Common.Net
{
    //DNS class
    public class DNS
    {        
        //DNS record types that will be queried.        
        public enum RecordType : int { A = 1, MX = 15 }
        //Error codes raised by Lookup (SmtpException.ErrorCode).
        public enum ErrorLookupCode : int { NO_RESPONSE_SERVER = 53 }
        /// <summary>
        /// When null or empty, Lookup falls back to a fixed built-in server address.
        /// </summary>
        public string DnsServer { get; set; }
        public bool TraceDnsLog { get; set; }

        #region 멤버 변수
        /// <summary>
        /// Holds the bytes of the latest reply, widened to ints; every parsing helper indexes into
        /// it through ReadByte.
        /// </summary>
        private int[] resp = null;
        #endregion

        #region 도메인 검색
        //function to perform lookup.
        public ArrayList Lookup(string DomainName, RecordType RecordType)
        {
            ArrayList results = new ArrayList();
            UdpClient dns = null;
            try
            {
                dns = new UdpClient(string.IsNullOrEmpty(DnsServer) ? "168.126.63.1" : DnsServer, 53);
                // Sets a five-second receive timeout; when it elapses, Receive throws a
                // SocketException that the catch below turns into SmtpException.
                dns.Client.ReceiveTimeout = 5000;

                List<byte> lstReq = new List<byte>();
                lstReq.AddRange(
                    new byte[] { 0x58, 0x59, 0x1, 0x0, 0x0, 0x1, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 }
                );

                // Encodes the name as length-prefixed labels, so "mx.example" becomes
                // 2,'m','x',7,'e',... Each char is converted straight to a byte, so a char above
                // 255 or a label of 256 or more chars makes Convert.ToByte throw.
                foreach (string part in DomainName.Split('.'))
                {
                    lstReq.Add(Convert.ToByte(part.Length));
                    foreach (char ch in part.ToCharArray())
                    {
                        lstReq.Add(Convert.ToByte(Convert.ToInt32(ch)));
                    }
                }

                // Ends the name and appends the requested type, which is written as a single byte
                // and so only fits values up to 255.
                lstReq.AddRange(new byte[] { 0x0, 0x0, Convert.ToByte((int)RecordType), 0x0, 0x1 });

                byte[] request = new byte[lstReq.Count];

                for (int i = 0; i < lstReq.Count; i++)
                    request[i] = lstReq[i];

                dns.Send(request, request.Length);

                IPEndPoint remote = null;
                byte[] recv = dns.Receive(ref remote);
                dns.Close();

                resp = new int[recv.Length]; //RESPONSE STRING
                for (int i = 0; i < resp.Length; i++)
                    resp[i] = Convert.ToInt32(recv[i]);

                int RCode = ReadByte(3);
                // Any value other than 0x80 in the fourth reply byte aborts the lookup, with that
                // value as the exception message.
                if (RCode != 0x80)
                {
                    throw new ArgumentException(string.Format("{0}", RCode));
                }

                //Get the answer count
                int ancount = ReadByte(7);
                // An empty answer section ends the lookup with an exception rather than an empty
                // list, for both record types.
                if (ancount == 0)
                {
                    throw new ArgumentException("Mail exchange(MX) record NOT FOUND from DNS Server!");
                }

                // Assumes the reply echoes the question: a 12-byte header, the encoded name
                // (Length+2 bytes), then 4 bytes. For "example.com" that gives 11+18 = 29, the
                // offset of the first answer.
                int stpos = DomainName.Length + 18;
                
                if (RecordType == DNS.RecordType.MX)
                {
                    List<KeyValuePair<int, string>> lstRes = new List<KeyValuePair<int, string>>();
                    while (ancount > 0)
                    {
                        // Skips name pointer, type, class, TTL and data length to reach the
                        // 16-bit preference.
                        int preference = ReadByte(stpos + 12) * 256 + ReadByte(stpos + 13);
                        stpos += 14;

                        // Receives the offset just past the exchange name, which is where the next
                        // answer begins.
                        string Record = GetMXRecord(stpos, out stpos);

                        lstRes.Add(new KeyValuePair<int, string>(preference, Record));

                        ancount--;
                    }

                    // Orders hosts by ascending preference; List.Sort is not stable, so hosts with
                    // equal preference may come back in any order.
                    lstRes.Sort((x, y) => x.Key.CompareTo(y.Key));

                    foreach (KeyValuePair<int, string> record in lstRes)
                    {
                        results.Add(record.Value);
                    }
                }
                else if (RecordType == RecordType.A)
                {
                    while (ancount > 0)
                    {
                        // Skips a 2-byte name pointer, type, class, TTL and the high length byte,
                        // landing on the low length byte that GetARecord reads.
                        stpos += 11;
                        results.Add(GetARecord(ref stpos));

                        ancount--;
                    }
                }
            }
            catch (SocketException ex)
            {
                // Only a timeout is mapped to SmtpException with NO_RESPONSE_SERVER; other socket
                // errors are rethrown unchanged.
                if (ex.ErrorCode == (int)SocketError.TimedOut)
                {
                    throw new SmtpException((int)ErrorLookupCode.NO_RESPONSE_SERVER, "DNS", string.Format("[DNS Lookup to {0}] {1}", DomainName, ex.Message));
                }
                else
                    throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Also closes the socket when the send or receive fails.
                dns?.Close();
            }
            return results;
        }

        private int ReadByte(int index)
        {
            // Turns any out-of-range offset into ArgumentException, so a truncated reply never
            // surfaces as IndexOutOfRangeException.
            if (resp == null || index < 0 || index >= resp.Length)
                throw new ArgumentException("Malformed response from DNS Server!");
            return resp[index];
        }

        private string GetARecord(ref int start)
        {
            StringBuilder sb = new StringBuilder();
            int len = ReadByte(start);
            for (int i = start; i < (start + len); i++)
            {
                if (sb.Length > 0)
                    sb.Append(".");
                sb.Append(ReadByte(i + 1));
            }
            start = start + (len + 1);

            return sb.ToString();
        }

        private string GetMXRecord(int start, out int pos)
        {
            StringBuilder sb = new StringBuilder();
            int len = ReadByte(start);
            while (len > 0)
            {
                // A pointer's second byte is an earlier offset where the rest of the name is read.
                if (len == 192) //Pointer
                {
                    int newpos = ReadByte(start + 1);
                    // Only allows jumps backward, so the recursion always ends.
                    if (newpos >= start)
                        throw new ArgumentException("Malformed response from DNS Server!");
                    if (sb.Length > 0)
                        sb.Append(".");
                    sb.Append(GetMXRecord(newpos, out newpos));
                    start += 1;
                    break;
                }
                else
                {
                    if (sb.Length > 0)
                        sb.Append(".");
                    for (int i = start; i < (start + len); i++)
                    {
                        sb.Append(Convert.ToChar(ReadByte(i + 1)));
                    }
                    start = start + (len + 1);
                    len = ReadByte(start);
                }   
            }
            // Example: 4,'m','a','i','l',192,12 at s yields "mail." plus the name at 12, with pos
            // = s+7.
            pos = start + 1;

            return sb.ToString();
        }
        #endregion
    }
}
