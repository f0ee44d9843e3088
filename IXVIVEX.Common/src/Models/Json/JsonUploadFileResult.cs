/*
 * JSON reply types for downloads and chunked uploads, extending BaseResult with result-specific
 * fields.
 */
namespace IXVIVEX.Common.Models.Json
{
    public class JsonDownloadFileResult : BaseResult
    {
        public string XmlFileWebUrl { get; set; }
    }

    public class JsonUploadFileResult : BaseResult
    {
        /// <summary>
        /// Tells the client that this chunk finished the file.
        /// </summary>
        public bool IsLastBlock { get; set; }
        public string PhysicalFilePath { get; set; }
        public string LogicalFilePath { get; set; }
    }
}
