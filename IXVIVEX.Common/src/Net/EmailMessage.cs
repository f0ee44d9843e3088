using System;
using System.Collections;

namespace IXVIVEX.Common.Net
{
    //EmailMessage class    
    /// <summary>
    /// This class represent an email message to be sent.
    /// </summary>
    public class EmailMessage
    {
        /// <summary>
        /// Initializes a new instance of the EmailMessage class.
        /// </summary>
        public EmailMessage()
        {
            // Recipient lists start empty rather than null so callers can Add straight away.
            this.To = new ArrayList();
            this.Cc = new ArrayList();
            this.Bcc = new ArrayList();
        }

        /// <summary>
        /// Html is 0, so a new message defaults to HTML unless MessageType is set.
        /// </summary>
        public enum EmailType : int { Html = 0, Text = 1}

        /// <summary>
        /// Email Type
        /// </summary>
        public EmailType MessageType { get; set; }

        /// <summary>
        /// The email address of the sender.
        /// </summary>
        public string From;
        /// <summary>
        /// The list of recipients.
        /// </summary>
        public ArrayList To;
        /// <summary>
        /// The list of CCs.
        /// </summary>
        public ArrayList Cc;
        /// <summary>
        /// The list of BCCs.
        /// </summary>
        public ArrayList Bcc;
        /// <summary>
        /// The email subject.
        /// </summary>
        public string Subject;
        /// <summary>
        /// The complete body.
        /// </summary>
        public string Body;
    }
}
