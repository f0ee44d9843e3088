/*
 * Exercises the sample site's FileUpload controls end to end through the shared Site fixture's
 * browser. It picks and uploads files, downloads them one at a time, as a zip and through an agent
 * job, opens documents in the viewer, and calls the AjaxPro upload methods directly to check the
 * server's own refusals. Each test instance gets its own temporary downloads folder; chromium is
 * told to save downloads there, and Dispose deletes it. Tests write into the site's upload folder
 * under a random tag or GUID and delete what they made in finally blocks. Agent job files are read
 * back by decrypting them with the site's TripleDES key.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using IXVIVEX.Common.Encryption;
using Xunit;

namespace IXVIVEX.Tests.WebControls
{
    /// <summary>The FileUpload controls of the sample site in a browser.</summary>
    public class FileUploadTests : IClassFixture<Site>, IDisposable
    {
        /// <summary>
        /// The same key the site uses for its TripleDES text; Token encrypts with it, and the tests
        /// decrypt agent job files with it.
        /// </summary>
        const string SiteTripleDESKey = "Site-TripleDES-Key-0024";
        /// <summary>
        /// upload is the sample site's upload folder. downloads is unique to this test instance and
        /// also holds the tests' own input files.
        /// </summary>
        readonly string url, upload, downloads = Path.Combine(Path.GetTempPath(), "ixvivex-downloads-" + Guid.NewGuid().ToString("N"));
        readonly Browser browser;

        public FileUploadTests(Site site)
        {
            url = site.Url + "Default.aspx";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "IXVIVEX.sln"))) dir = Path.GetDirectoryName(dir);
            upload = Path.Combine(dir, "examples", "WebSite", "upload");
            browser = site.Browser;
            Directory.CreateDirectory(downloads);
            // Every download the page starts lands in this instance's downloads folder, where
            // Downloaded looks for it.
            browser.Send("Page.setDownloadBehavior", new { behavior = "allow", downloadPath = downloads });
        }

        public void Dispose() => Directory.Delete(downloads, true);

        /// <summary>Waits (10 s at most) for a downloaded file whose name ends so.</summary>
        string Downloaded(string ending)
        {
            // The loop's increment step sleeps 100 ms, so the folder is scanned at most 100 times
            // over about 10 s; the first file whose path ends with the given text wins.
            for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
                foreach (string file in Directory.GetFiles(downloads))
                    if (file.EndsWith(ending)) return file;
            throw new TimeoutException("no download " + ending);
        }

        void SetFiles(string selector, params string[] files)
        {
            // Runtime.evaluate is called without returnByValue, so it returns a remote object with
            // an objectId instead of a value; Eval could not give that id.
            var input = (Dictionary<string, object>)browser.Send("Runtime.evaluate", new { expression = "document.querySelector(\"" + selector + "\")" })["result"];
            // DOM.setFileInputFiles attaches local paths to the input as if they had been picked,
            // which runs the page's change handling.
            browser.Send("DOM.setFileInputFiles", new { files, objectId = input["objectId"] });
        }

        // a script click: once the page has opened the agent's ixvivex-agent: link, headless chromium
        // no longer delivers mouse events to later pages
        void Click(string selector) => browser.Eval("document.querySelector('" + selector + "').click()");

        /// <summary>
        /// Builds the AjaxPro handler address by putting the handler path and method name in place
        /// of the page name in url.
        /// </summary>
        string Ajax(string method) => url.Replace("Default.aspx", "ajaxpro/IXVIVEX.Web.Controls.FileUpload,IXVIVEX.Web.Controls.ashx?method=" + method);

        // what the control hands the page: the site's TripleDES text in Base64
        static string Token(string plain) => Convert.ToBase64String(Encoding.UTF8.GetBytes(DES.GetEncryptTripleDES(plain, SiteTripleDESKey)));

        // AjaxFileUploadPrepare, then AjaxFileUploadStartUpload with one chunk unless chunk is null, as FileUpload.min.js sends them; the answers joined by |
        string Send(string table, string guid, string fileName, long fileSize, string chunk, string fileNameFormat = "Guid_FileName") => (string)browser.Eval("(function(){" +
            "var f=function(v){var d=new FormData();for(var k in v)d.append(k,v[k]);d.append('fileGuid','" + guid + "');d.append('FileUploadQueueMode','Session');return d;};" +
            "var a=IXVIVEX.Web.Controls.FileUpload.AjaxFileUploadPrepare(f({fileName:'" + fileName + "',fileSize:" + fileSize + ",blocksCount:1,Limit:" + table + ".o.Limit.Token})).value;" +
            (chunk == null ? "return a;" : "return a+'|'+IXVIVEX.Web.Controls.FileUpload.AjaxFileUploadStartUpload(f({blockIndex:1,FileNameFormat:'" + fileNameFormat + "'," +
            "UploadPath:" + table + ".o.ServerFolder.UploadPath,SubFolderFormat:'Empty',Slice:new Blob(['" + chunk + "'])})).value;") + "})()");

        /// <summary>
        /// The message is kept in window.alerted for later asserts; a new document brings back the
        /// real alert, so this must be called again after each navigation.
        /// </summary>
        void CatchAlerts() => browser.Eval("window.alert = function(m){ window.alerted = m; }"); // an alert would block the page

        /// <summary>
        /// For each row whose text contains name, joins the cell texts with '|' and then joins the
        /// rows with ','. The first cell has no text, so the result starts with '|', for example
        /// "|name|10 B|File type not allowed|Cancel".
        /// </summary>
        string Row(string table, string name) => (string)browser.Eval("$('#" + table + " tbody tr:contains(" + name + ")').map(function(){return $(this).children().map(function(){return $(this).text();}).get().join('|');}).get().join()");

        /// <summary>
        /// Ticks every checkbox whose value contains any of the names and unticks all the others;
        /// the trailing .length makes the expression's value a number.
        /// </summary>
        void Check(string table, params string[] names) => browser.Eval("$('#" + table + " tbody input').each(function(){this.checked = " +
            "['" + string.Join("','", names) + "'].some(function(n){return this.value.indexOf(n) >= 0;}, this);}).length");

        [Fact]
        public void UploadsChunkedFilesWithinLimitsAndDownloadsThemByWebZipAndAgent()
        {
            // The tag gives the test's files unique names, so they can be found and deleted in the
            // shared upload folder.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8), temp = Path.Combine(downloads, "in");
            Directory.CreateDirectory(temp);
            var random = new Random();
            // Random contents make a byte-for-byte compare meaningful. The 1,500,000-byte big.bin
            // is over the 1 MB per-file limit and .exe is not an allowed type, so only the first
            // two files are uploaded.
            var bytes = new Dictionary<string, byte[]> { { tag + "a b.bin", new byte[300000] }, { tag + "b.txt", new byte[450000] }, { tag + "big.bin", new byte[1500000] }, { tag + "bad.exe", new byte[10] } };
            foreach (var file in bytes) { random.NextBytes(file.Value); File.WriteAllBytes(Path.Combine(temp, file.Key), file.Value); }
            var uploaded = new List<string>();
            try
            {
                browser.Go(url);
                SetFiles("#Uploader_table input[type=file]", bytes.Keys.Select(name => Path.Combine(temp, name)).ToArray());
                // 1,500,000 / 1,048,576 shows as 1.43 MB.
                Assert.Equal("|" + tag + "big.bin|1.43 MB|File too large|Cancel", Row("Uploader_table", tag + "big.bin"));
                Assert.Equal("|" + tag + "bad.exe|10 B|File type not allowed|Cancel", Row("Uploader_table", tag + "bad.exe"));
                Click("#Uploader_table__btnStartUpload");
                // Exactly two rows reach 100%, because the two refused rows never start.
                Assert.True(browser.WaitFor("$('#Uploader_table .progress-bar:contains(100%)').length == 2"));
                // 300,000 / 1,024 shows as 292.97 KB, and 450,000 / 1,024 as 439.45 KB.
                Assert.Equal("|" + tag + "a b.bin|292.97 KB|100%|Cancel", Row("Uploader_table", tag + "a b.bin"));
                Assert.Equal("|" + tag + "b.txt|439.45 KB|100%|Cancel", Row("Uploader_table", tag + "b.txt"));
                // Searches all subfolders, because files are stored below a dated subfolder.
                uploaded.AddRange(Directory.GetFiles(upload, "*" + tag + "*", SearchOption.AllDirectories));
                Assert.Equal(2, uploaded.Count);
                foreach (string name in new[] { tag + "a b.bin", tag + "b.txt" })
                    Assert.Equal(bytes[name], File.ReadAllBytes(uploaded.Single(path => path.EndsWith("_" + name) && path.Contains(DateTime.Now.ToString("yyyyMMdd")))));

                // the download lists, bound to the upload folder again on a postback (a name with a space keeps it)
                browser.Eval("window.left = true");
                // A script click on TestButton posts the page back, and the lists are bound again
                // from the folder; the wait below uses the same window.left marker as Browser.Go.
                Click("#TestButton");
                Assert.True(browser.WaitFor("!window.left && document.readyState == 'complete'"));
                browser.Eval("$('#Downloads_table tbody a:contains(" + tag + "a b.bin)')[0].click()");
                Assert.Equal(bytes[tag + "a b.bin"], File.ReadAllBytes(Downloaded(tag + "a b.bin")));
                CatchAlerts();
                Check("Downloads_table", tag);
                Click("#Downloads_table__btnDownload");
                string zipFile = Downloaded(".zip");
                // The zip is also written on the server below _Temp/yyyyMMdd/Zip under the same
                // name, so it is added to the list of files to delete.
                uploaded.Add(Path.Combine(upload, "_Temp", DateTime.Now.ToString("yyyyMMdd"), "Zip", Path.GetFileName(zipFile)));
                using (var zip = ZipFile.OpenRead(zipFile))
                {
                    Assert.Equal(2, zip.Entries.Count);
                    foreach (var entry in zip.Entries)
                        using (var stream = new MemoryStream()) { entry.Open().CopyTo(stream); Assert.Equal(bytes[entry.Name.Substring(37)], stream.ToArray()); }
                }
                Check("AgentDownloads_table", tag);
                Click("#AgentDownloads_table__btnDownload");
                // The page sets LastAgentJob once the agent job is created; its Guid names the
                // job's XML file below _Temp/yyyyMMdd/Xml.
                Assert.True(browser.WaitFor("AgentDownloads_table.LastAgentJob"));
                string job = Path.Combine(upload, "_Temp", DateTime.Now.ToString("yyyyMMdd"), "Xml", browser.Eval("AgentDownloads_table.LastAgentJob.Guid") + ".xml");
                uploaded.Add(job);
                var xml = new XmlDocument();
                // The job file is TripleDES text and is decrypted with the site key before it can
                // be parsed.
                xml.LoadXml(DES.GetDecryptTripleDES(File.ReadAllText(job), SiteTripleDESKey));
                Assert.Equal("DownloadButton", xml.SelectSingleNode("//IXVIVEX/Agent/Sender").InnerText);
                Assert.Equal(new[] { "a b.bin|300000", "b.txt|450000" }, xml.SelectNodes("//IXVIVEX/Agent/Items/FileInfo").Cast<XmlNode>()
                    .Select(node => node["FileName"].InnerText.Substring(37 + tag.Length) + "|" + node["FileSize"].InnerText).OrderBy(s => s));
            }
            finally
            {
                // Deletes the uploaded files, the server's zip copy and the job file even when an
                // assert fails.
                uploaded.ForEach(File.Delete);
            }
        }

        [Fact]
        public void DocumentViewerGetsThePdfOrTheDocumentConvertedToPdf()
        {
            // The PDF is written straight into the upload folder; the text file is only the source
            // for the conversion.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8), pdf = Path.Combine(upload, tag + ".pdf"), text = Path.Combine(downloads, tag + ".txt");
            string day = Path.Combine(upload, "_Temp", DateTime.Now.ToString("yyyyMMdd")), converted = Path.Combine(day, "Pdf");
            var made = new List<string> { pdf, Path.Combine(upload, tag + ".docx") };
            // A minimal PDF header followed by the tag is enough for the byte-for-byte compare
            // below.
            File.WriteAllText(pdf, "%PDF-1.4 " + tag);
            File.WriteAllText(text, "Quarterly report " + tag);
            // a real .docx, made from the text by LibreOffice
            using (var soffice = System.Diagnostics.Process.Start("soffice", "-env:UserInstallation=file://" + downloads + "/profile --headless --convert-to docx --outdir " + upload + " " + text)) soffice.WaitForExit();
            try
            {
                browser.Go(url);
                CatchAlerts();
                foreach (string name in new[] { tag + ".pdf", tag + ".docx" })
                {
                    // LastAgentJob is cleared first, so the wait below only sees the job that this
                    // click creates.
                    browser.Eval("DocViewer_table.LastAgentJob = null; $('#DocViewer_table tbody a:contains(" + name + ")')[0].click()");
                    // Any stops at the first wait that succeeds, so there are up to six 10 s
                    // waits, about 60 s in all.
                    Assert.True(Enumerable.Range(0, 6).Any(i => browser.WaitFor("DocViewer_table.LastAgentJob"))); // LibreOffice may take a while
                    // CatchAlerts records any alert in window.alerted; a viewer error would show
                    // up here.
                    Assert.Null(browser.Eval("window.alerted"));
                    string job = Path.Combine(day, "Xml", browser.Eval("DocViewer_table.LastAgentJob.Guid") + ".xml");
                    made.Add(job);
                    var xml = new XmlDocument();
                    xml.LoadXml(DES.GetDecryptTripleDES(File.ReadAllText(job), SiteTripleDESKey));
                    // The job file's FileWebUrl is fetched outside the browser. A PDF must come
                    // back unchanged, and a converted document must start with %PDF.
                    byte[] served = new System.Net.WebClient().DownloadData(xml.SelectSingleNode("//IXVIVEX/Agent/FileInfo/FileWebUrl").InnerText);
                    if (name.EndsWith(".pdf")) Assert.Equal(File.ReadAllBytes(pdf), served);
                    else Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(served, 0, 4));
                }
            }
            finally
            {
                // Deletes both sources and each job file, then the whole Pdf folder of converted
                // documents.
                made.ForEach(File.Delete);
                if (Directory.Exists(converted)) Directory.Delete(converted, true);
            }
        }

        [Fact]
        public void ChunkWithoutAPreparedUploadIsRefusedAndNotWritten()
        {
            browser.Go(url);
            string name = Guid.NewGuid().ToString("N");
            // Sends a StartUpload chunk for a GUID that AjaxFileUploadPrepare never saw.
            var answer = (string)browser.Eval("(function(){var d=new FormData();d.append('fileGuid','" + name + "');d.append('blockIndex','1');d.append('FileNameFormat','Guid_FileName');" +
                "d.append('UploadPath',Uploader_table.o.ServerFolder.UploadPath);d.append('SubFolderFormat','Empty');d.append('FileUploadQueueMode','Session');" +
                "d.append('Slice',new Blob(['data']),'x.txt');return IXVIVEX.Web.Controls.FileUpload.AjaxFileUploadStartUpload(d).value;})()");
            Assert.Contains("\"Error\":true", answer);
            // No file in any subfolder may start with that GUID.
            Assert.Empty(Directory.GetFiles(upload, name + "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void FilesOutsideTheUploadFolderAreNotServedAndTheClientGetsNothingEncrypted()
        {
            browser.Go(url);
            // The file lies in the tests' downloads folder, outside the upload folder.
            string outside = Path.Combine(downloads, "outside.txt"), uploadPath = (string)browser.Eval("Downloads_table.o.ServerFolder.UploadPath");
            File.WriteAllText(outside, "not in the upload folder");
            // A forged file entry whose PhysicalFilePath token is encrypted the way the control
            // builds it, but points at the outside file.
            string file = "{\"FileName\":\"outside.txt\",\"PhysicalFilePath\":\"" + Token(outside) + "\"}";
            using (var client = new WebClient())
            {
                // Both download methods must answer with an empty body; the zip request sends the
                // entry as a plain JSON array.
                Assert.Empty(client.UploadValues(Ajax("AjaxDownloadFileByWeb"), new NameValueCollection { { "UploadPath", uploadPath }, { "json_data", Token(file) } }));
                Assert.Empty(client.UploadValues(Ajax("AjaxDownloadFilesByZip"), new NameValueCollection { { "UploadPath", uploadPath }, { "json_data", "[" + file + "]" } }));
                // AjaxEncrypt must be refused with 404 Not Found, so the client cannot get text
                // encrypted by the server.
                var refused = Assert.Throws<WebException>(() => client.UploadValues(Ajax("AjaxEncrypt"), new NameValueCollection { { "data", outside } }));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)refused.Response).StatusCode);
            }
        }

        [Fact]
        public void TheServerRefusesWhatTheUploadersLimitsRefuse()
        {
            browser.Go(url);
            // Uploader: txt,bin,jpg,png,pdf,zip; 1 MB a file, 2 MB and 5 files in all
            Func<string, long, string> prepare = (name, size) => Send("Uploader_table", Guid.NewGuid().ToString(), name, size, null);
            Assert.Contains("NOT_PERMITTED_EXTENSION", prepare("a.exe", 10));
            Assert.Contains("EXCEEDED_FILE_SIZE", prepare("a.bin", 1100000));
            Assert.Contains("\"Error\":false", prepare("a.bin", 1000000));
            Assert.Contains("\"Error\":false", prepare("b.bin", 1000000));
            // a.bin and b.bin already make 2,000,000 bytes, so 100,000 more is over the 2 MB
            // total.
            Assert.Contains("EXCEEDED_TOTAL_SIZE", prepare("c.bin", 100000));
            // A refused prepare is not counted: c.txt, d.txt and e.txt fit, bringing the total to
            // 2,000,030 bytes in five files.
            Assert.Contains("\"Error\":false", prepare("c.txt", 10));
            Assert.Contains("\"Error\":false", prepare("d.txt", 10));
            Assert.Contains("\"Error\":false", prepare("e.txt", 10));
            // f.txt would be the sixth accepted file, one over the count limit.
            Assert.Contains("EXCEEDED_FILE_COUNT", prepare("f.txt", 10));
            // a chunk longer than the prepared file
            string guid = Guid.NewGuid().ToString();
            // The file is prepared at 2 bytes but the chunk "data" has 4; the chunk's answer is
            // the part after the '|'.
            Assert.Contains("EXCEEDED_FILE_SIZE", Send("Downloads_table", guid, "g.txt", 2, "data").Split('|')[1]);
            Assert.Empty(Directory.GetFiles(upload, guid + "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void StoredFileNameWithAQuoteAndMarkupShowsAsWritten()
        {
            // A double quote and markup in the stored name must come back as plain text, not as
            // HTML.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8), name = tag + "\"<i>x.txt", path = Path.Combine(upload, name);
            File.WriteAllText(path, tag);
            try
            {
                browser.Go(url);
                // The link text must equal the raw name, so the markup was not turned into an
                // element.
                Assert.Equal(name, browser.Eval("$('#Downloads_table tbody td.file_name a:contains(" + tag + ")').text()"));
                // The client-side list must hold the same raw name.
                Assert.Equal(name, browser.Eval("Downloads_table.FilesToDownload.map(function(f){return f.FileName;}).filter(function(n){return n.indexOf('" + tag + "') == 0;}).join()"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileNameThenGuidSavesANameWithoutExtension()
        {
            browser.Go(url);
            // With FileName_Guid and a name without an extension, the file is saved as README_
            // followed by the GUID, with no dot.
            string guid = Guid.NewGuid().ToString(), saved = Path.Combine(upload, "README_" + guid);
            try
            {
                // The 4 bytes of "data" match the prepared size of 4.
                Assert.DoesNotContain("\"Error\":true", Send("Downloads_table", guid, "README", 4, "data", "FileName_Guid"));
                Assert.Equal("data", File.ReadAllText(saved));
            }
            finally
            {
                File.Delete(saved);
            }
        }

        [Fact]
        public void RebindingAnEmptyListPushesNoEarlierFiles()
        {
            // the download lists are bound to the upload folder's files on every load
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8), path = Path.Combine(upload, tag + ".txt");
            // Counts the entries in the client list whose name starts with the tag; other files in
            // the folder are ignored.
            string count = "Downloads_table.FilesToDownload.filter(function(f){return f.FileName.indexOf('" + tag + "') == 0;}).length";
            File.WriteAllText(path, tag);
            browser.Go(url);
            // Deleted after the first load, so only a later bind can drop it.
            File.Delete(path);
            // The first bind still listed the file.
            Assert.Equal(1, browser.Eval(count));
            browser.Eval("window.left = true");
            Click("#TestButton");
            Assert.True(browser.WaitFor("!window.left && document.readyState == 'complete'"));
            // After the postback the folder has no tagged file, and the list must not keep the
            // earlier entry.
            Assert.Equal(0, browser.Eval(count));
        }
    }
}
