using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IXVIVEX.Common;
using IXVIVEX.Common.Encoding;
using Xunit;

namespace IXVIVEX.Tests.Common
{
    public class MagicNumberTests
    {
        static string Write(string dir, string name, byte[] head)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, head.Concat(new byte[64]).ToArray());
            return path;
        }

        [Fact]
        public void TellsFileTypesApartWithoutLeavingFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "magic" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // BaseDirectory may lack its trailing separator (it does under the test host), so its parent is watched too.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string[] watched = { baseDir, Path.GetDirectoryName(baseDir) };
            var before = watched.SelectMany(Directory.GetFileSystemEntries).ToList();
            try
            {
                // Word writes its zip entries with version 20 and flags 6 (bytes 4-7: 14 00 06 00).
                string docx = Path.Combine(dir, "letter.docx");
                using (var zip = ZipFile.Open(docx, ZipArchiveMode.Create))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
                        w.Write("<Types><Override PartName=\"/word/document.xml\" ContentType=\"application/xml\"/></Types>");
                    using (var w = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
                        w.Write("<document/>");
                }
                byte[] bytes = File.ReadAllBytes(docx);
                bytes[4] = 0x14; bytes[5] = 0; bytes[6] = 6; bytes[7] = 0;
                File.WriteAllBytes(docx, bytes);
                Assert.Equal(FileType.DOCX, MagicNumber.GetFileType(docx));

                string png = Write(dir, "a.png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
                Assert.Equal(FileType.PNG, MagicNumber.GetFileType(png));
                // A file that another program holds open for writing is still read.
                using (new FileStream(png, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                    Assert.Equal(FileType.PNG, MagicNumber.GetFileType(png));
                // A compound file that is no DOC, XLS or PPT is HWP only when named so; a mail message is not.
                byte[] compound = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.Concat(new byte[1024]).ToArray();
                Assert.Equal(FileType.HWP, MagicNumber.GetFileType(Write(dir, "a.hwp", compound)));
                Assert.Equal(FileType.NA, MagicNumber.GetFileType(Write(dir, "mail.msg", compound)));
                Assert.Equal(FileType.JPG, MagicNumber.GetFileType(Write(dir, "a.jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0x4A, 0x46, 0x49, 0x46, 0, 1 })));
                Assert.Equal(FileType.GIF, MagicNumber.GetFileType(Write(dir, "a.gif", Encoding.ASCII.GetBytes("GIF89a"))));
                Assert.Equal(FileType.PDF, MagicNumber.GetFileType(Write(dir, "a.pdf", Encoding.ASCII.GetBytes("%PDF-1.4\n"))));

                string txt = Path.Combine(dir, "notes.txt");
                File.WriteAllText(txt, "first line of the notes\r\nsecond line, with a comma\r\nthird line\r\n");
                Assert.Equal(FileType.TXT, MagicNumber.GetFileType(txt));
                string htm = Path.Combine(dir, "page.htm");
                File.WriteAllText(htm, "<html>\r\n<body><p>hello there, reader</p></body>\r\n</html>\r\n");
                Assert.Equal(FileType.HTM, MagicNumber.GetFileType(htm));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            // The Office check unpacks into a timestamp-named folder beside the program and must remove all of it.
            Assert.DoesNotContain(watched.SelectMany(Directory.GetFileSystemEntries).Except(before), e => Regex.IsMatch(Path.GetFileName(e), @"\d{18}"));
        }
    }
}
