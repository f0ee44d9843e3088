/*
 * Builds one MIME message from an EmailMessage and delivers it directly to each recipient's mail
 * exchanger over SMTP on port 25. Send checks the sender and recipients and assembles the headers
 * and a base64 body once. It then walks To, Cc and Bcc in turn: for each address it looks up MX
 * records through one shared DNS object and hands the first entry to SendRfcProtocol, which runs
 * HELO, MAIL FROM, RCPT TO, DATA and QUIT on a fresh connection. Write and Response carry the
 * bytes, and the address helpers parse "Name <addr>" forms and encode non-ASCII text. With
 * TraceSmtpLog set, each step goes to Logger through the shared logContent field.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using IXVIVEX.International;

namespace IXVIVEX.Common.Net
{
    using DateTime = System.DateTime;
    /// <summary>
    /// Exception for a failed send. Source names the stage (such as "Initialize", "HELO" or "RCPT
    /// TO") and Message holds the error text or the server's reply. ErrorCode stays 0 unless the
    /// three-argument constructor or the setter gives it a value; Send retries only when it equals
    /// DNS.ErrorLookupCode.NO_RESPONSE_SERVER.
    /// </summary>
    public class SmtpException : System.Exception
    {
        private string _source;

        private string _message;

        private int _errorCode;

        /// <summary>
        /// Send compares this with DNS.ErrorLookupCode values to decide whether a failed attempt is
        /// retried.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
            set
            {
                this._errorCode = value;
            }
        }

        /// <summary>
        /// Returns the stage name given to the constructor instead of the name of the throwing
        /// assembly.
        /// </summary>
        public override string Source
        {
            get
            {
                return this._source;
            }
        }


        public string Message
        {
            get
            {
                return this._message;
            }
        }

        public SmtpException(string Source, string Message)
        {
            this._source = Source;
            this._message = Message;
        }


        /// <summary>
        /// Also sets ErrorCode, which is the value Send's retry test reads.
        /// </summary>
        public SmtpException(int ErrorCode, string Source, string Message)
        {
            this._errorCode = ErrorCode;
            this._source = Source;
            this._message = Message;
        }
    }

    /// <summary>
    /// Sends EmailMessage by direct SMTP delivery. logContent is a field shared by all methods, so
    /// two Send calls running at once on one instance would both write to it.
    /// </summary>
    public class SMTPServer
    {
        /// <summary>
        /// Scratch text for the next trace line; each trace step overwrites it before calling
        /// Logger.WriteLog.
        /// </summary>
        private string logContent = string.Empty;

        public EmailMessage EmailMessage{ get; set; }
        public bool TraceSmtpLog { get; set; }

        /// <summary>
        /// Builds the message text once and sends that same text separately to every To, Cc and Bcc
        /// address. A failure for one address stops the rest, and addresses already served keep the
        /// mail they received. Throws SmtpException when EmailMessage, From or To is missing.
        /// </summary>
        public void Send()
        {
            try
            {
                if (this.TraceSmtpLog)
                {
                    // Opens a trace block; SendRfcProtocol writes the matching finished line after
                    // each session.
                    this.logContent = string.Format("{0}[{1}] Smtp trace started==============================", "\r\n\r\n\r\n\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ms.ffffff"));
                    Logger.WriteLog(logContent);
                }

                // These checks run before anything is built or sent, and each one logs (when
                // tracing) and throws SmtpException with Source "Initialize".
                if (this.EmailMessage == null)
                {
                    string strError = LanguageManager.GetString("You_have_to_initialize_EmailMessage_object_first");
                    if (this.TraceSmtpLog) { logContent = string.Format("\r\n   Error: {0}", strError); Logger.WriteLog(logContent); }

                    throw new SmtpException("Initialize", strError);
                }
                if (string.IsNullOrEmpty(this.EmailMessage.From))
                {
                    string strError = LanguageManager.GetString("You_have_to_specify_email_sender_s_address");
                    if (this.TraceSmtpLog) { logContent = string.Format("\r\n   Error: {0}", strError); Logger.WriteLog(logContent); }

                    throw new SmtpException("Initialize", strError);
                }
                // Cc and Bcc may be empty, but To needs at least one address.
                if (this.EmailMessage.To.Count == 0)
                {
                    string strError = LanguageManager.GetString("You_have_to_specify_email_receiver_s_address");
                    if (this.TraceSmtpLog) { logContent = string.Format("\r\n   Error: {0}", strError); Logger.WriteLog(logContent); }

                    throw new SmtpException("Initialize", strError);
                }

                // A plain ASCII subject stays as it is; otherwise it becomes a single base64
                // encoded-word, so a subject with an accented letter turns into =?utf-8?B?...?=.
                string strEmailMessage = "Subject: " + this.ConvertToEncodedText(this.EmailMessage.Subject) + "\r\n";

                // One To and one Cc field; each further address goes on a folded line of its own,
                // which keeps a long list within the SMTP line-length limit.
                strEmailMessage += "To: " + string.Join(",\r\n ", this.EmailMessage.To.Cast<string>().Select(this.ConvertToEmailAddress)) + "\r\n";

                // No Bcc header is written, so Bcc addresses appear nowhere in the text any
                // recipient receives, though they are still delivered to below.
                if (this.EmailMessage.Cc.Count > 0)
                    strEmailMessage += "Cc: " + string.Join(",\r\n ", this.EmailMessage.Cc.Cast<string>().Select(this.ConvertToEmailAddress)) + "\r\n";

                strEmailMessage += "From: " + this.ConvertToEmailAddress(this.EmailMessage.From) + "\r\n";

                // en-US with user overrides off gives fixed English month names such as May,
                // whatever the machine's culture.
                DateTimeFormatInfo dfi = new CultureInfo("en-US", false).DateTimeFormat;
                // e.g. 5 May 2009 11:59:51 +0900: the offset loses the colon that zzz writes.
                string strDate = DateTimeOffset.Now.ToString("d MMM yyyy HH:mm:ss zzz", dfi);
                strEmailMessage += "Date: " + strDate.Remove(strDate.Length - 3, 1) + "\r\n";

                // A new GUID for each Send call; because the text is built once, every recipient
                // of this call gets the same Message-ID.
                strEmailMessage += string.Format("Message-ID: <{0}@mail.sender.example>\r\n", System.Guid.NewGuid().ToString());
                strEmailMessage += "MIME-Version: 1.0\r\n";
                strEmailMessage += string.Format("X-Mailer: IXVIVEX Framework Mailer v{0}\r\n", "4.1");
                // Holds only the bare sender address, with any display name and brackets removed
                // by ExtractOnlyEmailAddress.
                strEmailMessage += "Errors-To: <" + this.ExtractOnlyEmailAddress(this.EmailMessage.From) + ">\r\n";

                // Stays empty unless the body becomes multipart; it is appended after the body to
                // close the part.
                string strClosingBoundary = string.Empty;
                if (this.EmailMessage.MessageType == EmailMessage.EmailType.Html)
                {
                    // Treats the body as markup only if it holds at least one tag-like run such as
                    // <p>; otherwise an Html message gets a single text/html part.
                    Regex r = new Regex(@"<[^>]+>");

                    if (r.IsMatch(this.EmailMessage.Body))
                    {
                        System.Guid mimeBoundary = System.Guid.NewGuid();

                        // The blank line after this header ends the message headers, so the
                        // text/html and Content-Transfer-Encoding lines written next become the
                        // headers of the one MIME part that the boundary line opens.
                        strEmailMessage += "Content-Type: multipart/alternative; boundary=" + mimeBoundary.ToString() + "\r\n\r\n";
                        strEmailMessage += "--" + mimeBoundary.ToString() + "\r\n";
                        strClosingBoundary = "\r\n--" + mimeBoundary.ToString() + "--";
                        strEmailMessage += "Content-Type: text/html; charset=\"utf-8\"\r\n";
                    }
                    else
                    {
                        strEmailMessage += "Content-Type: text/html; charset=\"utf-8\"\r\n";
                    }
                }
                else
                {
                    strEmailMessage += "Content-Type: text/plain; charset=\"utf-8\"\r\n";
                }

                // Applies to the whole body in the single-part case and to the html part in the
                // multipart case.
                strEmailMessage += "Content-Transfer-Encoding: base64\r\n";

                // Lines of 76 characters keep the body within the SMTP line-length limit.
                strEmailMessage += "\r\n" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.EmailMessage.Body), System.Base64FormattingOptions.InsertLineBreaks) + strClosingBoundary;

                // A line holding a lone dot ends SMTP DATA. Base64 text never contains a dot, so
                // no body line can end DATA early and no dot-stuffing is needed.
                strEmailMessage += "\r\n.\r\n";

                // One resolver serves all recipients, so its server setting and trace flag apply
                // to every lookup.
                var objDns = new DNS();
                // appSettings "DnsServer" names the DNS server for the MX look-ups; unset, DNS uses its fixed default.
                // Outside a site it is read from the program's config file as WinConfiguration reads it.
                objDns.DnsServer = Miscellaneous.IsHosted ? System.Configuration.ConfigurationManager.AppSettings["DnsServer"] : WinConfiguration.File.AppSettings.Settings["DnsServer"]?.Value;
                objDns.TraceDnsLog = this.TraceSmtpLog;

                // Up to three attempts per address, counted afresh for each address.
                int maxRetry = 3;
                int retryCount = 0;

                // For each address: take the domain after '@', look up its MX records and send to
                // the first name returned. An address without '@' leaves aReceiver with one
                // element, so aReceiver[1] throws and the general catch below logs and rethrows it
                // with no retry.
                foreach (string strReceiver in this.EmailMessage.To)
                {
                    retryCount = 0;
                    while (retryCount < maxRetry)
                    {
                        try
                        {
                            string[] aReceiver = this.ExtractOnlyEmailAddress(strReceiver).Split('@');

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Trying to send an email to {0}......", strReceiver);
                                Logger.WriteLog(logContent);

                                this.logContent = string.Format("\r\n   Trying to nslookup MX record of {0}......", aReceiver[1]);
                                Logger.WriteLog(logContent);
                            }

                            // The lookup runs once per address, even when several addresses share
                            // a domain.
                            var MXServerNames = objDns.Lookup(aReceiver[1], DNS.RecordType.MX);

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = "";
                                foreach (var name in MXServerNames) { this.logContent += string.Format("\r\n      Nslookup finished. The MX record is {0}!", name); }
                                Logger.WriteLog(logContent);
                            }

                            // Only MXServerNames[0] is tried; any other MX hosts returned appear
                            // only in the trace.
                            SendRfcProtocol(MXServerNames[0].ToString(), this.EmailMessage.From, strReceiver, strEmailMessage);

                            // Success leaves the retry loop; finally still adds one to retryCount,
                            // which is reset for the next address.
                            break;
                        }
                        catch (SmtpException ex)
                        {
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            // Retry trace: attempts run with retryCount 0, 1 and 2. A
                            // NO_RESPONSE_SERVER failure at 0 or 1 is swallowed and the loop
                            // repeats; at 2 (maxRetry - 1) it is rethrown. Any SmtpException with
                            // a different ErrorCode is rethrown at once.
                            if (ex.ErrorCode == (int)DNS.ErrorLookupCode.NO_RESPONSE_SERVER)
                            {
                                if (retryCount == maxRetry - 1)
                                    throw;
                            }
                            else
                                throw;
                        }
                        catch (Exception ex)
                        {
                            // Socket errors and any other exception that is not a SmtpException
                            // are logged and rethrown on the first attempt, with no retry.
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            throw;
                        }
                        finally
                        {
                            // Runs after a success, a swallowed failure and a rethrow alike, so
                            // every pass counts toward maxRetry.
                            retryCount++;
                        }
                    }
                }


                retryCount = 0;
                // The same lookup, send and retry steps as for To, applied to each Cc address.
                foreach (string strReceiver in this.EmailMessage.Cc)
                {
                    retryCount = 0;
                    while (retryCount < maxRetry)
                    {
                        try
                        {
                            string[] aReceiver = this.ExtractOnlyEmailAddress(strReceiver).Split('@');

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Trying to send an email to {0}......", strReceiver);
                                Logger.WriteLog(logContent);

                                this.logContent = string.Format("\r\n   Trying to nslookup MX record of {0}......", aReceiver[1]);
                                Logger.WriteLog(logContent);
                            }

                            var MXServerNames = objDns.Lookup(aReceiver[1], DNS.RecordType.MX);

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = "";
                                foreach (var name in MXServerNames) { this.logContent += string.Format("\r\n      Nslookup finished. The MX record is {0}!", name); }
                                Logger.WriteLog(logContent);
                            }

                            SendRfcProtocol(MXServerNames[0].ToString(), this.EmailMessage.From, strReceiver, strEmailMessage);

                            break;
                        }
                        catch (SmtpException ex)
                        {
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            if (ex.ErrorCode == (int)DNS.ErrorLookupCode.NO_RESPONSE_SERVER)
                            {
                                if (retryCount == maxRetry - 1)
                                    throw;
                            }
                            else
                                throw;
                        }
                        catch (Exception ex)
                        {
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            throw;
                        }
                        finally
                        {
                            retryCount++;
                        }
                    }
                }

                retryCount = 0;
                // The same steps again for Bcc; these addresses receive the message text without
                // any header naming them.
                foreach (string strReceiver in this.EmailMessage.Bcc)
                {
                    retryCount = 0;
                    while (retryCount < maxRetry)
                    {
                        try
                        {
                            string[] aReceiver = this.ExtractOnlyEmailAddress(strReceiver).Split('@');

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Trying to send an email to {0}......", strReceiver);
                                Logger.WriteLog(logContent);

                                this.logContent = string.Format("\r\n   Trying to nslookup MX record of {0}......", aReceiver[1]);
                                Logger.WriteLog(logContent);
                            }

                            var MXServerNames = objDns.Lookup(aReceiver[1], DNS.RecordType.MX);

                            if (this.TraceSmtpLog)
                            {
                                this.logContent = "";
                                foreach (var name in MXServerNames) { this.logContent += string.Format("\r\n      Nslookup finished. The MX record is {0}!", name); }
                                Logger.WriteLog(logContent);
                            }

                            SendRfcProtocol(MXServerNames[0].ToString(), this.EmailMessage.From, strReceiver, strEmailMessage);

                            break;
                        }
                        catch (SmtpException ex)
                        {
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            if (ex.ErrorCode == (int)DNS.ErrorLookupCode.NO_RESPONSE_SERVER)
                            {
                                if (retryCount == maxRetry - 1)
                                    throw;
                            }
                            else
                                throw;
                        }
                        catch (Exception ex)
                        {
                            if (this.TraceSmtpLog)
                            {
                                this.logContent = string.Format("\r\n   Source: {0}\r\n   Message: {1}", ex.Source, ex.Message);
                                Logger.WriteLog(logContent);
                            }

                            throw;
                        }
                        finally
                        {
                            retryCount++;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One SMTP session to _strServer for one recipient. Each command is written, its reply is
        /// read whole by Response, and its three-digit code is checked before the next step. A
        /// wrong code throws SmtpException with the step as Source and the reply as Message. The
        /// connection is closed in finally whatever the outcome.
        /// </summary>
        private void SendRfcProtocol(string _strServer, string _strFrom, string _strTo, string _strEmailMessage)
        {
            TcpClient client = null;
            try
            {
                string strMessage = string.Empty;
                string strRecv = string.Empty;

                client = new TcpClient();

                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Trying to connect to {0} at port 25......", _strServer); Logger.WriteLog(logContent); }
                client.Connect(_strServer, 25);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Socket connected to {0} at port 25!", _strServer); Logger.WriteLog(logContent); }

                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                // Substring(0, 3) needs a reply of at least three characters. An empty reply, as
                // when the server closes the connection, makes it throw
                // ArgumentOutOfRangeException, which Send logs and rethrows without retry.
                if (strRecv.Substring(0, 3) != "220")
                    throw new SmtpException("Connect", strRecv);

                // The HELO name is fixed and does not depend on the sender address.
                strMessage = "HELO mail.sender.example\r\n";
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing HELO to Socket......", _strServer); Logger.WriteLog(logContent); }
                this.Write(client, strMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                if (strRecv.Substring(0, 3) != "250")
                    throw new SmtpException("HELO", strRecv);

                // Envelope addresses are bare, so the display name is stripped here even though
                // the From header keeps it.
                strMessage = "MAIL FROM:<" + this.ExtractOnlyEmailAddress(_strFrom) + ">\r\n";
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing MAIL FROM to Socket......", _strServer); Logger.WriteLog(logContent); }
                this.Write(client, strMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                if (strRecv.Substring(0, 3) != "250")
                    throw new SmtpException("MAIL FROM", strRecv);

                // One RCPT TO per session: each recipient gets its own connection, envelope and
                // DATA transfer.
                strMessage = "RCPT TO:<" + this.ExtractOnlyEmailAddress(_strTo) + ">\r\n";
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing RCPT TO to Socket......", _strServer); Logger.WriteLog(logContent); }
                this.Write(client, strMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                if (strRecv.Substring(0, 3) != "250")
                    throw new SmtpException("RCPT TO", strRecv);

                strMessage = "DATA\r\n";
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing DATA to Socket......", _strServer); Logger.WriteLog(logContent); }
                this.Write(client, strMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                // 354 is the go-ahead for the message text; any other code means the server will
                // not take data.
                if (strRecv.Substring(0, 3) != "354")
                    throw new SmtpException("DATA", strRecv);


                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing Header & Body to Socket......", _strServer); Logger.WriteLog(logContent); }
                // _strEmailMessage already ends with the CRLF dot CRLF terminator, so the server
                // replies once the whole text has been written.
                this.Write(client, _strEmailMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n", "")); Logger.WriteLog(logContent); }

                // 250 here means the server has taken the message; a failure at QUIT after this
                // still throws, even though the message was taken.
                if (strRecv.Substring(0, 3) != "250")
                    throw new SmtpException("Send email", strRecv);

                strMessage = "QUIT\r\n";
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Writing QUIT to Socket......", _strServer); Logger.WriteLog(logContent); }
                this.Write(client, strMessage);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n   Reading response from Socket......", _strServer); Logger.WriteLog(logContent); }
                strRecv = this.Response(client);
                if (this.TraceSmtpLog) { this.logContent = string.Format("\r\n      Read response from Socket: {0}!", strRecv.Replace("\r\n","")); Logger.WriteLog(logContent); }

                // Unlike the earlier steps, this accepts 221 anywhere in the reply, not only as
                // its first three characters.
                if (strRecv.IndexOf("221") == -1)
                    throw new SmtpException("QUIT", strRecv);
            }
            catch
            {
                throw;
            }
            finally
            {
                // client is null only if the TcpClient constructor failed. The finished line is
                // written after each session, so one Send with several recipients logs several.
                client?.Close();
                if (this.TraceSmtpLog)
                {
                    this.logContent = string.Format("\r\n[{0}] Smtp trace finished==============================", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ms.ffffff"));
                    Logger.WriteLog(logContent);
                }
            }
        }

        /// <summary>
        /// Encodes message as ASCII, so any character above 127 is sent as '?'. By this point the
        /// subject, display names and body from Send are base64, and only raw address text is not.
        /// WriteTimeout of 180000 ms is three minutes.
        /// </summary>
        private void Write(TcpClient client, string message)
        {
            ASCIIEncoding asciiEncoder = new ASCIIEncoding();
            byte[] buffer = new byte[1024];
            buffer = asciiEncoder.GetBytes(message);

            NetworkStream stream = client.GetStream();
            stream.WriteTimeout = 180000;
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Reads, 1024 bytes at most at a time with a three-minute timeout, until the reply's last
        /// line has come: the line whose fourth character is a space (or that holds the code
        /// alone). So a multi-line reply, or one split across packets, is returned whole.
        /// </summary>
        private string Response(TcpClient client)
        {
            ASCIIEncoding asciiEncoder = new ASCIIEncoding();
            byte[] buffer = new byte[1024];

            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = 180000;

            string strReply = string.Empty;
            int nSize;
            // Example: "250-first\r\n250 last\r\n" matches at its last line and ends the loop,
            // while "250-first\r\n" alone does not, so another Read follows. A Read that returns 0
            // (peer closed) also ends the loop and returns whatever has arrived, which may be an
            // empty string.
            while (!Regex.IsMatch(strReply, @"(^|\n)\d{3}( .*)?\r\n$") && (nSize = stream.Read(buffer, 0, buffer.Length)) > 0)
                strReply += asciiEncoder.GetString(buffer, 0, nSize);
            return strReply;
        }

        private string ConvertToEmailAddress(string _strValue)
        {
            string strConverted = string.Empty;
            string strPattern = @"(.*?)[<([{](.*?)[>)\]}]";

            string[] arrStr = new string[2] {
                System.Text.RegularExpressions.Regex.Match(_strValue, strPattern).Groups[1].Value,
                System.Text.RegularExpressions.Regex.Match(_strValue, strPattern).Groups[2].Value
            };

            // Line breaks are rejected because they would end a header line or SMTP command early
            // and start a new one.
            if (_strValue.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                throw new SmtpException("Initialize", LanguageManager.GetString("You_have_to_specify_proper_email_address"));

            if (!string.IsNullOrEmpty(arrStr[0]) && !string.IsNullOrEmpty(arrStr[1]))
            {
                strConverted = this.ConvertToEncodedText(arrStr[0])
                                + "<" + arrStr[1] + ">";
            }
            else if (string.IsNullOrEmpty(arrStr[0]) && !string.IsNullOrEmpty(arrStr[1]))
            {
                strConverted = arrStr[1];
            }
            else if (!string.IsNullOrEmpty(arrStr[0]) && string.IsNullOrEmpty(arrStr[1]))
            {
                throw new SmtpException("Initialize", LanguageManager.GetString("You_have_to_specify_proper_email_address"));
            }
            else
                strConverted += _strValue;

            return strConverted;
        }

        private string ExtractOnlyEmailAddress(string _strValue)
        {
            string strExtracted = string.Empty;
            string strPattern = @"(.*?)[<([{](.*?)[>)\]}]";

            string[] arrStr = new string[2] {
                System.Text.RegularExpressions.Regex.Match(_strValue, strPattern).Groups[1].Value,
                System.Text.RegularExpressions.Regex.Match(_strValue, strPattern).Groups[2].Value
            };

            if (_strValue.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                throw new SmtpException("Initialize", LanguageManager.GetString("You_have_to_specify_proper_email_address"));

            if (!string.IsNullOrEmpty(arrStr[0]) && !string.IsNullOrEmpty(arrStr[1]))
            {
                strExtracted = arrStr[1];
            }
            else if (string.IsNullOrEmpty(arrStr[0]) && !string.IsNullOrEmpty(arrStr[1]))
            {
                strExtracted = arrStr[1];
            }
            else if (!string.IsNullOrEmpty(arrStr[0]) && string.IsNullOrEmpty(arrStr[1]))
            {
                throw new SmtpException("Initialize", LanguageManager.GetString("You_have_to_specify_proper_email_address"));
            }
            else
                strExtracted += _strValue;

            return strExtracted;
        }

        /// <summary>
        /// Leaves pure ASCII text alone and otherwise makes one encoded-word. The ASCII round trip
        /// replaces each non-ASCII character with '?', so "café" comes back as "caf?", differs from
        /// the input and is encoded. Text with CR or LF is encoded too, so it cannot break the
        /// header line.
        /// </summary>
        private string ConvertToEncodedText(string _strValue)
        {
            string strConverted = string.Empty;
            strConverted = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.ASCII.GetBytes(_strValue));

            if (_strValue != strConverted || _strValue.IndexOfAny(new[] { '\r', '\n' }) >= 0)
            {
                strConverted = "=?utf-8?B?" + this.ConvertToBase64(_strValue) + "?=";
            }
            return strConverted;
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes. The padding step rounds the length up to a multiple of four:
        /// for a 12-character result, (4 - 12 % 4) % 4 is 0, so nothing is added.
        /// </summary>
        private string ConvertToBase64(string _strValue)
        {
            string strConverted = string.Empty;
            strConverted = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_strValue));

            return strConverted.PadRight(strConverted.Length + (4 - strConverted.Length % 4) % 4, '=');
        }
    }
}
