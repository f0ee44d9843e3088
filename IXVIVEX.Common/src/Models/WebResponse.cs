/*
 * Carries the outcome of an HTTP request: status, message, final URI, encoding, decoded text,
 * character set, raw bytes and headers. Every property except ResponseHeader is set only by a
 * constructor, and the three constructors differ only in how many of these fields they fill.
 */
using System;
using System.Net;

namespace IXVIVEX.Common.Models
{
    public class WebResponse
    {
        public HttpStatusCode Status { get; private set; }
        public string Message { get; private set; }
        public Uri ResposneUri { get; private set; }
        public string ContentEncoding { get; private set; }
        public string Html { get; private set; }
        public string CharacterSet { get; private set; }
        public byte[] Data { get; private set; }
        /// <summary>
        /// The only publicly settable property, so callers can attach headers after building the
        /// object with a shorter constructor.
        /// </summary>
        public WebHeaderCollection ResponseHeader { get; set; }

        /// <summary>
        /// Leaves CharacterSet null; there is no ResponseHeader parameter, so the final line
        /// assigns the property to itself and it stays null.
        /// </summary>
        public WebResponse(HttpStatusCode Status, string Message, Uri ResposneUri, string ContentEncoding, string Html, byte[] Data)
        {
            this.Status = Status;
            this.Message = Message;
            this.ResposneUri = ResposneUri;
            this.ContentEncoding = ContentEncoding;
            this.Html = Html;
            this.Data = Data;
            this.ResponseHeader = ResponseHeader;                
        }

        /// <summary>
        /// Sets CharacterSet, but ResponseHeader still stays null because no header collection is
        /// passed in.
        /// </summary>
        public WebResponse(HttpStatusCode Status, string Message, Uri ResposneUri, string ContentEncoding, string Html, string CharacterSet, byte[] Data)
        {
            this.Status = Status;
            this.Message = Message;
            this.ResposneUri = ResposneUri;
            this.ContentEncoding = ContentEncoding;
            this.Html = Html;
            this.CharacterSet = CharacterSet;
            this.Data = Data;
            this.ResponseHeader = ResponseHeader;            
        }

        /// <summary>
        /// The only constructor that stores a header collection, so it is the one to use when the
        /// caller already has the response headers.
        /// </summary>
        public WebResponse(HttpStatusCode Status, string Message, Uri ResposneUri, string ContentEncoding, string Html, string CharacterSet, byte[] Data, WebHeaderCollection ResponseHeader)
        {
            this.Status = Status;
            this.Message = Message;
            this.ResposneUri = ResposneUri;
            this.ContentEncoding = ContentEncoding;
            this.Html = Html;
            this.CharacterSet = CharacterSet;
            this.Data = Data;
            this.ResponseHeader = ResponseHeader;                        
        }
    }
}
