/*
 * Runs IXVIVEX.Web.File.Download and Upload inside TestSite. The site's web.config allows only txt
 * and png and uploads to ~/Upload. Download is checked through the response headers and bytes that
 * TestSite records. Upload runs through a small page that processes a multipart POST, and Refused
 * turns the ArgumentException for a refused type into its message.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXVIVEX.International;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    public class FileTests
    {
        [Fact]
        public void DownloadAnswersWithTheFileAsAttachmentAndRefusesTypesNotAllowed()
        {
            TestSite site = TestSite.Site;
            Directory.CreateDirectory(Path.Combine(site.Root, "files"));
            // The space in the name is kept as is in the Content-Disposition checked below.
            File.WriteAllText(Path.Combine(site.Root, "files", "report 1.txt"), "report body");
            File.WriteAllText(Path.Combine(site.Root, "files", "run.exe"), "MZ");
            // The extension "xt" is a substring of the allowed "txt", so refusing it shows the
            // type match is exact.
            File.WriteAllText(Path.Combine(site.Root, "files", "notes.xt"), "part of txt");

            var response = site.Run(() => { IXVIVEX.Web.File.Download("~/files/report 1.txt"); return null; });
            Assert.Equal("report body", Encoding.UTF8.GetString(response.Output.ToArray()));
            Assert.Equal("attachment;filename=report 1.txt", response.Headers["Content-Disposition"]);
            // "report body" is 11 bytes in UTF-8.
            Assert.Equal("11", response.Headers["Content-Length"]);
            Assert.StartsWith("application/octet-stream;", response.Headers["Content-Type"]);

            // The two-argument overload takes the folder and the file name separately.
            response = site.Run(() => Refused(() => IXVIVEX.Web.File.Download("~/files/", "run.exe")));
            Assert.Equal(LanguageManager.GetString("You_cannot_download_this_type_of_files"), response.Value);
            // "xt" is only a part of the allowed "txt"
            response = site.Run(() => Refused(() => IXVIVEX.Web.File.Download("~/files/", "notes.xt")));
            Assert.Equal(LanguageManager.GetString("You_cannot_download_this_type_of_files"), response.Value);
        }

        [Fact]
        public void UploadSavesUnderTheConfiguredFolderAndRefusesTypesNotAllowed()
        {
            TestSite site = TestSite.Site;
            var response = site.Run(() => { return UploadPage.Post(); },
                "Default.aspx", "multipart/form-data; boundary=b", Body("notes.txt", "uploaded text"));
            // The saved name ends in .txt but need not be the sent name, so it is read back from
            // the result.
            Assert.EndsWith(".txt", response.Value);
            Assert.Equal("uploaded text", File.ReadAllText(Path.Combine(site.Root, "Upload", response.Value)));
            // the result belongs to that request: another request has no uploaded file
            Assert.Null(site.Run(() => IXVIVEX.Web.File.UploadedFileName).Value);

            response = site.Run(() => UploadPage.Post(),
                "Default.aspx", "multipart/form-data; boundary=b", Body("run.exe", "MZ"));
            Assert.Equal(LanguageManager.GetString("You_cannot_upload_this_type_of_files"), response.Value);
            response = site.Run(() => UploadPage.Post(),
                "Default.aspx", "multipart/form-data; boundary=b", Body("notes.tx", "part of txt"));
            Assert.Equal(LanguageManager.GetString("You_cannot_upload_this_type_of_files"), response.Value);

            response = site.Run(() => UploadPage.Post(),
                "Default.aspx", "multipart/form-data; boundary=b", Body("", ""));
            Assert.Equal(LanguageManager.GetString("No_file_has_been_attached"), response.Value);
        }

        /// <summary>
        /// Returns null when Call succeeds and the exception's message when it throws
        /// ArgumentException.
        /// </summary>
        private static string Refused(Action Call)
        {
            try { Call(); return null; }
            catch (ArgumentException ex) { return ex.Message; }
        }

        private static byte[] Body(string FileName, string Content)
        {
            // The __EVENTTARGET part makes ASP.NET treat the request as a postback, and the part
            // named "fu" binds to the FileUpload whose ID is "fu".
            return Encoding.UTF8.GetBytes("--b\r\nContent-Disposition: form-data; name=\"__EVENTTARGET\"\r\n\r\n\r\n--b\r\nContent-Disposition: form-data; name=\"fu\"; filename=\"" + FileName + "\"\r\n"
                + "Content-Type: application/octet-stream\r\n\r\n" + Content + "\r\n--b--\r\n");
        }

        /// <summary>
        /// A page with a FileUpload control that, on postback, saves its file with File.Upload.
        /// </summary>
        private sealed class UploadPage : Page
        {
            /// <summary>
            /// The ID must match the form-data name written by Body.
            /// </summary>
            private readonly FileUpload _upload = new FileUpload { ID = "fu" };
            private string _result;

            public static string Post()
            {
                var page = new UploadPage();
                ((System.Web.IHttpHandler)page).ProcessRequest(System.Web.HttpContext.Current);
                return page._result;
            }

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                var form = new System.Web.UI.HtmlControls.HtmlForm();
                // The upload control sits inside an HtmlForm.
                Controls.Add(form);
                form.Controls.Add(_upload);
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // A successful upload makes Refused return null, so ?? falls through to the saved
                // file name.
                _result = Refused(() => IXVIVEX.Web.File.Upload(_upload)) ?? IXVIVEX.Web.File.UploadedFileName;
            }
        }
    }
}
