/*
 * Plain data models describe files moving through chunked upload and download; DataContract
 * attributes choose which properties travel in serialized form. BaseFile holds the shared
 * identity, size, path and completion flag, and DownloadFile and UploadFile add download- and
 * upload-specific details on top of it.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace IXVIVEX.Common.Models.FileUpload
{
    using DateTime = System.DateTime;
    [DataContract]
    public class BaseFile
    {
        [DataMember(Name = "FileGuid")]
        public string FileGuid { get; set; }
        [DataMember(Name = "FileName")]
        public string FileName { get; set; }

        [DataMember(Name = "FileSize")]
        public long FileSize { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer leaves this message out of
        /// serialized output.
        /// </summary>
        public string StatusMessage { get; set; }
        [DataMember(Name = "PhysicalFilePath")]
        public string PhysicalFilePath { get; set; }

        [DataMember(Name = "IsCompleted")]
        public bool IsCompleted { get; set; }
    }

    public class DownloadFile : BaseFile
    {
        public string FileWebUrl { get; set; }
    }

    [DataContract]
    public class UploadFile : BaseFile
    {
        [DataMember(Name = "FileType")]
        public string FileType { get; set; }

        [DataMember(Name = "LastModifiedDate")]
        public string LastModifiedDate { get; set; }

        /// <summary>
        /// StartTime and BlockCount have no DataMember attribute, so their values stay on the
        /// server side and are left out of serialized output.
        /// </summary>
        public DateTime StartTime { get; set; }

        public long BlockCount { get; set; }
        
        [DataMember(Name = "LogicalFilePath")]
        public string LogicalFilePath { get; set; }
    }    
}
