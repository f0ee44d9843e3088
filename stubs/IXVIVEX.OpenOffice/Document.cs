// Stand-in for IXVIVEX.OpenOffice.Document (written from its one caller, FileUpload.AjaxViewDocumentSetup,
// which loads the assembly by name): converts an Office document to PDF with LibreOffice
// (soffice --headless --convert-to pdf), for the document viewer.
using System;
using System.Diagnostics;
using System.IO;
using System.Web;

namespace IXVIVEX.OpenOffice
{
    public class Document
    {
        // One LibreOffice at a time: conversions share one profile, and a second soffice on the same
        // profile hands its work to the first and exits.
        private static readonly object convertLock = new object();

        /// <summary>
        /// Converts the document at the site path FileUrl (e.g. "/upload/a.docx") to PDF under
        /// UploadPath/_Temp/yyyyMMdd/Pdf/ and returns the PDF's site path. A failed conversion throws
        /// with LibreOffice's message.
        /// </summary>
        public string ConvertToPdf(string UploadPath, string FileUrl)
        {
            HttpServerUtility server = HttpContext.Current.Server;
            string source = server.MapPath(FileUrl);
            string pdfDir = string.Format("{0}/_Temp/{1}/Pdf/{2}", UploadPath.TrimEnd('/'), DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString("N"));
            string outDir = server.MapPath(pdfDir);
            Directory.CreateDirectory(outDir);

            string profile = new Uri(Path.Combine(Path.GetTempPath(), "ixvivex-soffice")).AbsoluteUri;
            var start = new ProcessStartInfo("soffice", string.Format("-env:UserInstallation={0} --headless --convert-to pdf --outdir \"{1}\" \"{2}\"", profile, outDir, source))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            string output;
            lock (convertLock)
            {
                using (Process process = Process.Start(start))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    output = process.StandardOutput.ReadToEnd() + error.Result;
                    process.WaitForExit();
                }
            }

            string pdf = Path.GetFileNameWithoutExtension(source) + ".pdf";
            if (!File.Exists(Path.Combine(outDir, pdf)))
            {
                throw new InvalidOperationException(output.Trim());
            }

            return VirtualPathUtility.ToAbsolute(pdfDir + "/" + pdf);
        }
    }
}
