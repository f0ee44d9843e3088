/*
 * Builds a two-sheet .xlsx by hand with ZipArchive and a matching CSV in a temporary directory,
 * then checks how DacLibrary converts them into DataTables and a DataSet and how FilterTable
 * limits rows. WriteXlsx writes only the package parts a reader needs: content types, package and
 * workbook relationships, the workbook's sheet list, and one worksheet per argument. The single
 * fact asserts header handling, column typing, sheet selection by index, table naming and the
 * filter's row limit.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using IXVIVEX.Common.Database;
using Xunit;
using Connection = IXVIVEX.Common.Configuration.Connection;

namespace IXVIVEX.Tests.Database
{
    public class ExcelTests
    {
        // A minimal .xlsx: one sheet per entry, each cell an inline string or a number.
        private static void WriteXlsx(string path, params string[] sheetRows)
        {
            // Create mode fails if the file already exists; callers pass a path in a fresh
            // directory.
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // Each entry's writer is disposed before the next CreateEntry, since a ZipArchive
                // in Create mode allows only one open entry stream at a time.
                Action<string, string> add = (name, xml) =>
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
                };
                string ns = "http://schemas.openxmlformats.org/";
                string sheets = "", rels = "", types = "";
                // Sheets are numbered from 1, and sheet i gets name S{i}, relationship id r{i} and
                // file worksheets/sheet{i}.xml, so the three lists stay in step.
                for (int i = 1; i <= sheetRows.Length; i++)
                {
                    sheets += "<sheet name=\"S" + i + "\" sheetId=\"" + i + "\" r:id=\"r" + i + "\"/>";
                    rels += "<Relationship Id=\"r" + i + "\" Type=\"" + ns + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet" + i + ".xml\"/>";
                    types += "<Override PartName=\"/xl/worksheets/sheet" + i + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>";
                    // Rows split on '\n' and cells on ','; a cell that parses as a double becomes
                    // a numeric value, anything else an inline string, so "Kim,30" gives text Kim
                    // and number 30; row numbers start at 1.
                    add("xl/worksheets/sheet" + i + ".xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>"
                        + string.Concat(sheetRows[i - 1].Split('\n').Select((row, r) => "<row r=\"" + (r + 1) + "\">"
                            + string.Concat(row.Split(',').Select(v => double.TryParse(v, out double d)
                                ? "<c><v>" + v + "</v></c>" : "<c t=\"inlineStr\"><is><t>" + v + "</t></is></c>")) + "</row>"))
                        + "</sheetData></worksheet>");
                }
                add("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + types + "</Types>");
                // The package root relationship points readers to xl/workbook.xml.
                add("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"w\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets>" + sheets + "</sheets></workbook>");
                // Maps each r{i} used in the workbook's sheet list to its worksheet file.
                add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\">" + rels + "</Relationships>");
            }
        }

        [Fact]
        public void XlsxAndCsvToTablesThenFilter()
        {
            // A fresh directory holds both files; the finally block removes it with its contents.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                string xlsx = Path.Combine(dir, "a.xlsx"), csv = Path.Combine(dir, "a.csv");
                // Sheet S1 has a header and three data rows; S2 has header Code and one value, A1.
                WriteXlsx(xlsx, "Name,Age\nKim,30\nLee,40\nPark,50", "Code\nA1");
                File.WriteAllText(csv, "Name,Age\nKim,30\nLee,40\n");
                // An in-memory SQLite connection only supplies an instance; nothing in this fact
                // writes to it.
                DacLibrary dac = new DacLibrary(new Connection { Name = "x", ConnectionString = "Data Source=:memory:", ProviderName = "SQLite" });

                // By default the first sheet is read with its first row as headers; all Age cells
                // are numeric, so the column is typed double.
                DataTable dt = dac.ConvertExcelToDataTable(xlsx);
                Assert.Equal(new[] { "Name", "Age" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(typeof(double), dt.Columns["Age"].DataType);
                Assert.Equal(new object[] { "Kim", 30.0 }, dt.Rows[0].ItemArray);
                Assert.Equal(3, dt.Rows.Count);

                // With these arguments the header row stays as data, columns get generated names
                // (Column1 for the second), and numbers come back as text: "30" instead of 30.0.
                DataTable raw = dac.ConvertExcelToDataTable(xlsx, 0, false, true);
                Assert.Equal("Column1", raw.Columns[1].ColumnName);
                Assert.Equal(new object[] { "Name", "Age" }, raw.Rows[0].ItemArray);
                Assert.Equal("30", raw.Rows[1]["Column1"]);

                // Index 1 selects the second sheet.
                Assert.Equal("A1", dac.ConvertExcelToDataTable(xlsx, 1).Rows[0]["Code"]);
                DataSet ds = dac.ConvertExcelToDataSet(xlsx);
                // DataSet tables are named after the sheets.
                Assert.Equal(new[] { "S1", "S2" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
                // These arguments give a DataSet of one table rather than both sheets.
                Assert.Single(dac.ConvertExcelToDataSet(xlsx, 1, true, true).Tables);

                // A CSV goes through the same method: headers become column names, but values stay
                // strings ("40"), unlike the typed xlsx column.
                DataTable fromCsv = dac.ConvertExcelToDataTable(csv);
                Assert.Equal(new[] { "Name", "Age" }, fromCsv.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new object[] { "Lee", "40" }, fromCsv.Rows[1].ItemArray);

                // "Age > 35" matches Lee (40) and Park (50); the limit of 1 keeps only the first
                // match, Lee, while without it both are returned.
                DataTable filtered = dac.FilterTable(dt, "Age > 35", 1);
                Assert.Equal("Lee", Assert.Single(filtered.Rows.Cast<DataRow>())["Name"]);
                Assert.Equal(2, dac.FilterTable(dt, "Age > 35").Rows.Count);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
