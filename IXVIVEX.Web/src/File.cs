/*
 * Saves uploaded files under a web-relative directory and streams stored files back to the client
 * as attachments. Both directions check the file extension against the comma- or space-separated
 * AllowedFileTypes setting, with both sides lower-cased, and map the relative directory to a
 * physical one with Server.MapPath. Upload chooses a destination name that avoids overwriting an
 * existing file, saves the file, then records the outcome in per-request properties that callers
 * read after the call. Download splits a relative path into directory and file name, confines the
 * resolved file to that directory, and writes the file to the response. Every member depends on
 * HttpContext.Current.
 */
using System;
using System.IO;
using System.Data;

using System.Web;
using System.Web.UI.WebControls;

using IXVIVEX.Common;
using IXVIVEX.Common.Configuration;
using IXVIVEX.International;
using FileUpload = System.Web.UI.WebControls.FileUpload;

namespace IXVIVEX.Web
{
    /// <summary>
    /// Because this class is named File, the code below writes System.IO.File in full whenever it
    /// means the framework's file API.
    /// </summary>
    public class File
    {
        /// <summary>
        /// These are kept in the current request's HttpContext.Items, so each request sees only its
        /// own results. They hold the results of the most recent successful Upload in the request.
        /// </summary>
        public static string LogicalDirectory { get { return (string)HttpContext.Current.Items["IXVIVEX.Web.File.LogicalDirectory"]; } set { HttpContext.Current.Items["IXVIVEX.Web.File.LogicalDirectory"] = value; } }
        public static string PhysicalDirectory { get { return (string)HttpContext.Current.Items["IXVIVEX.Web.File.PhysicalDirectory"]; } set { HttpContext.Current.Items["IXVIVEX.Web.File.PhysicalDirectory"] = value; } }
        /// <summary>
        /// Holds the name as reported by the client's FileUpload control, not the name the file was
        /// saved under.
        /// </summary>
        public static string OrginalFileName { get { return (string)HttpContext.Current.Items["IXVIVEX.Web.File.OrginalFileName"]; } set { HttpContext.Current.Items["IXVIVEX.Web.File.OrginalFileName"] = value; } }
        public static string UploadedFileName { get { return (string)HttpContext.Current.Items["IXVIVEX.Web.File.UploadedFileName"]; } set { HttpContext.Current.Items["IXVIVEX.Web.File.UploadedFileName"] = value; } }
        /// <summary>
        /// Returns 0 when no upload has succeeded in this request, because casting a missing item
        /// to int? gives null.
        /// </summary>
        public static int UploadedFileSize { get { return (int?)HttpContext.Current.Items["IXVIVEX.Web.File.UploadedFileSize"] ?? 0; } set { HttpContext.Current.Items["IXVIVEX.Web.File.UploadedFileSize"] = value; } }

        /// <summary>
        /// Uses the configured UploadDirectory. If that setting is empty, the two-argument overload
        /// throws.
        /// </summary>
        public static void Upload(FileUpload FileUploadControl)
        {
            try
            {
                string LogicalUploadPath = Common.WebConfiguration.Settings.FileUpload.UploadDirectory;

                Upload(FileUploadControl, LogicalUploadPath);
            }
            catch
            {
                throw;
            }
            finally { }
        }

        public static void Upload(FileUpload FileUploadControl, string LogicalUploadPath)
        {
            try
            {
                // uniqueID is the first candidate base name for the saved file. i numbers the
                // "(n)" suffixes used only when that candidate already exists.
                int i = 0; string uniqueID = Miscellaneous.UniqueID;
                // This is lower-cased so it matches the lower-cased allowed-types list. A file
                // name without an extension gives an empty string here, which matches no entry.
                string extension = Path.GetExtension(FileUploadControl.FileName).ToLower();

                // This check must come before the Substring call below, which would throw on an
                // empty string.
                if (string.IsNullOrEmpty(LogicalUploadPath))
                {
                    // ============================
                    // 업로드 경로를 지정하십시오.
                    // ============================
                    throw new ArgumentException(LanguageManager.GetString("Please_specify_LogicalUploadPath"));
                }

                // Adds a trailing slash so the directory and file name can be joined by plain
                // concatenation. For example, "~/Upload" becomes "~/Upload/".
                if (LogicalUploadPath.Substring(LogicalUploadPath.Length - 1, 1) != "/")
                {
                    LogicalUploadPath += "/";
                }

                if (!FileUploadControl.HasFile)
                {
                    // ===============================
                    // 업로드 하려는 파일이 없습니다.
                    // ===============================
                    throw new ArgumentException(LanguageManager.GetString("No_file_has_been_attached"));
                }

                // The allowed list is split and lower-cased on each call. For example, "JPG,
                // png,pdf" gives ["jpg","png","pdf"], so "Report.PDF" reduces to "pdf" and is
                // accepted.
                if (Array.IndexOf(Common.WebConfiguration.Settings.FileUpload.AllowedFileTypes.ToLower().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), extension.TrimStart('.')) < 0)
                {
                    // =========================================
                    // 이 형식의 파일을 업로드를 할 수 없습니다.
                    // =========================================
                    throw new ArgumentException(LanguageManager.GetString("You_cannot_upload_this_type_of_files"));
                }

                // The physical path is joined directly with the file name in every check and in
                // the save below.
                string PhysicalUploadPath = HttpContext.Current.Server.MapPath(LogicalUploadPath);

                {
                    // On a collision, the base name switches to the client's original name,
                    // lower-cased, plus a counter that starts at 0. For example, uploading
                    // "Photo.JPG" tries "photo(0).jpg", then "photo(1).jpg", and so on until a
                    // name is free.
                    if (System.IO.File.Exists(PhysicalUploadPath + uniqueID + extension))
                    {
                        do
                        {
                            uniqueID = Path.GetFileNameWithoutExtension(FileUploadControl.FileName).ToLower() + "(" + i.ToString() + ")";
                            i++;
                        }
                        while (System.IO.File.Exists(PhysicalUploadPath + uniqueID + extension));
                    }

                    // The result properties are set only after SaveAs succeeds, so a failed save
                    // leaves the previous values in place.
                    FileUploadControl.PostedFile.SaveAs(PhysicalUploadPath + uniqueID + extension);
                    LogicalDirectory = LogicalUploadPath;
                    PhysicalDirectory = PhysicalUploadPath;
                    OrginalFileName = FileUploadControl.FileName;
                    UploadedFileName = uniqueID + extension;
                    // ContentLength is the posted file's size in bytes.
                    UploadedFileSize = FileUploadControl.PostedFile.ContentLength;
                }
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// Splits on '/' and rejoins every segment but the last, each followed by '/', as the
        /// directory; the last segment is the file name. For example, "~/Upload/a/b.pdf" gives
        /// "~/Upload/a/" and "b.pdf". A path with no slash gives an empty directory, and a trailing
        /// slash gives an empty name; the overload rejects both.
        /// </summary>
        public static void Download(string LogicalFileFullName)
        {
            try
            {
                string[] LogicalPathParts = LogicalFileFullName.Split('/');
                string LogicalDirectory = string.Empty; string FileName;

                for (int i = 0; i < LogicalPathParts.Length - 1; i++)
                {
                    LogicalDirectory = LogicalDirectory + LogicalPathParts[i] + "/";
                }

                FileName = LogicalPathParts[LogicalPathParts.Length - 1];

                Download(LogicalDirectory, FileName);
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// The checks run in this order: directory given, name given, directory normalized, file
        /// inside directory, file exists, extension allowed. Only then is the response touched.
        /// </summary>
        public static void Download(string LogicalDownloadPath, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(LogicalDownloadPath))
                {
                    // ============================
                    // 업로드 경로를 지정하십시오.
                    // ============================
                    throw new ArgumentException(LanguageManager.GetString("Please_specify_LogicalUploadPath"));
                }

                if (string.IsNullOrEmpty(FileName))
                {
                    // ========================
                    // 파일명을 지정하십시오.
                    // ========================
                    throw new ArgumentException(LanguageManager.GetString("Please_specify_FileName"));
                }

                // Adds the same trailing slash as Upload so that the directory plus the name forms
                // a path.
                if (LogicalDownloadPath.Substring(LogicalDownloadPath.Length - 1, 1) != "/")
                {
                    LogicalDownloadPath += "/";
                }

                string PhysicalDownloadPath = HttpContext.Current.Server.MapPath(LogicalDownloadPath);
                string OrginalFileName = string.Empty;

                // Rejects names that resolve outside the mapped directory, such as "../x.pdf". It
                // reports them with the same message as a missing file.
                if (!IsInsideDirectory(PhysicalDownloadPath, PhysicalDownloadPath + FileName))
                {
                    // ===============================================
                    // 파일이 존재하지 않습니다.:경로 ==>  상대경로
                    // ===============================================
                    throw new ArgumentException(string.Format(LanguageManager.GetString("File_does_not_exist_in"), LogicalDownloadPath + FileName));
                }

                if (!System.IO.File.Exists(PhysicalDownloadPath + FileName))
                {
                    // ===============================================
                    // 파일이 존재하지 않습니다.:경로 ==>  상대경로
                    // ===============================================
                    throw new ArgumentException(string.Format(LanguageManager.GetString("File_does_not_exist_in"), LogicalDownloadPath + FileName));
                }

                FileInfo fileInfo = new FileInfo(PhysicalDownloadPath + FileName);
                long fileSize = fileInfo.Length;

                // FileInfo.Extension includes the dot, so the dot is trimmed before the lookup.
                // Only the types allowed for upload can be downloaded.
                if (Array.IndexOf(Common.WebConfiguration.Settings.FileUpload.AllowedFileTypes.ToLower().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), fileInfo.Extension.ToLower().TrimStart('.')) < 0)
                {
                    // ===========================================
                    // 이 형식의 파일을 다운로드를 할 수 없습니다.
                    // ===========================================
                    throw new ArgumentException(LanguageManager.GetString("You_cannot_download_this_type_of_files"));
                }

                // For IE, the name is URL-encoded here and again in the header below. Other
                // browsers get a single encoding there.
                if (HttpContext.Current.Request.Browser.Browser == "IE")
                {
                    OrginalFileName = HttpUtility.UrlEncode(FileName);
                }
                else
                {
                    OrginalFileName = FileName;
                }

                // Clearing the response first ensures that nothing already buffered for the page
                // comes before the file bytes.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.ClearHeaders();
                HttpContext.Current.Response.Buffer = true;
                HttpContext.Current.Response.Charset = "utf-8";
                // UrlEncode turns spaces into "+", and Replace turns them back into spaces. For a
                // non-IE browser, "a b.pdf" goes to "a+b.pdf" and then back to "a b.pdf". For IE,
                // the first encoding has already made the plus "%2b".
                HttpContext.Current.Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", HttpUtility.UrlEncode(OrginalFileName).Replace("+", " ")));
                // "F0" writes the long byte count as a whole number with no decimal places.
                HttpContext.Current.Response.AddHeader("Content-Length", fileSize.ToString("F0"));
                // Passes the extension with its dot, for example ".pdf", which GetMimeType uses as
                // a registry key name.
                HttpContext.Current.Response.ContentType = GetMimeType(Path.GetExtension(PhysicalDownloadPath + FileName));
                HttpContext.Current.Response.WriteFile(PhysicalDownloadPath + FileName);
                HttpContext.Current.Response.Flush();
                // CompleteRequest skips the remaining pipeline events, so no page output is
                // appended after the file.
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            catch
            {
                throw;
            }
            finally { }
        }

        private static bool IsInsideDirectory(string Directory, string FilePath)
        {
            string baseFull = Path.GetFullPath(Directory);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fileFull = Path.GetFullPath(FilePath);
            return fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && fileFull.Length > baseFull.Length;
        }

        /// <summary>
        /// 파일 확장자에 대한 Content Type을 가져옵니다.
        /// </summary>
        /// <param name="Extension">확장자</param>
        private static string GetMimeType(string Extension)
        {
            // This is the fallback type when the extension is empty or the registry has no entry
            // for it.
            string MimeType = "application/octet-stream";

            if (string.IsNullOrEmpty(Extension))
            {
                return MimeType;
            }

            string extension = Extension.ToLower();

            // Looks up the lower-cased extension as a subkey of HKEY_CLASSES_ROOT and uses that
            // subkey's "Content Type" value when present.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension);
            if (regKey != null && regKey.GetValue("Content Type") != null)
            {
                MimeType = regKey.GetValue("Content Type").ToString();
            }
            return MimeType;
        }
    }
}
