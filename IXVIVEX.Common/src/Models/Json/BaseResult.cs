/*
 * Base shape of JSON replies: an identifier, an error flag and a message.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Web.Configuration;
using System.Web.Security;
using System.Web;

namespace IXVIVEX.Common.Models.Json
{
    /// <summary>
    /// Error tells the caller whether Message describes a failure.
    /// </summary>
    public class BaseResult
    {
        public string Guid { get; set; }
        public bool Error { get; set; }
        public string Message { get; set; }
    }
}
