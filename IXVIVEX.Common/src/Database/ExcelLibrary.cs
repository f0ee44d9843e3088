/*
 * Turns Excel workbooks or CSV files into DataTable or DataSet objects, and each shorter overload
 * fills in one default and calls the next. Every path ends in the four-argument
 * ConvertExcelToDataSet, which opens the file, walks the sheets and hands each chosen sheet to
 * ReadSheet. ReadSheet loads all of a sheet's rows into memory before it builds any columns,
 * because column names and types depend on the whole sheet.
 */
namespace IXVIVEX.Common.Database
{
    using ExcelDataReader;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Excel(.xlsx, .xls, .xlsm), CSV 파일을 DataTable/DataSet으로 변환 (ExcelDataReader 사용)
    /// 기본값: SheetIndex 0, 첫 행은 칼럼 헤더, 셀의 형식대로(IgnoreDataExpression false)
    /// </summary>
    internal class ExcelLibrary
    {
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            return this.ConvertExcelToDataTable(ExcelFilePhysicalPath, 0);
        }

        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return this.ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, true);
        }

        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return this.ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, false);
        }

        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            DataSet ds = this.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
            // The single table is detached from its DataSet so that the caller can add it to
            // another DataSet.
            DataTable dt = ds.Tables[0];
            ds.Tables.Remove(dt);
            return dt;
        }

        /// <summary>
        /// 모든 시트를 시트마다 DataTable 하나로
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            // A SheetIndex of -1 selects every sheet, giving one table per sheet in workbook
            // order.
            return this.ConvertExcelToDataSet(ExcelFilePhysicalPath, -1);
        }

        /// <summary>
        /// SheetIndex의 시트 하나 (-1이면 모든 시트)
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return this.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, true);
        }

        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return this.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, false);
        }

        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            DataSet ds = new DataSet();
            // FileShare.ReadWrite lets the file be read while another process still holds it open
            // for writing.
            using (FileStream stream = File.Open(ExcelFilePhysicalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = Path.GetExtension(ExcelFilePhysicalPath).ToLower() == ".csv"
                ? ExcelReaderFactory.CreateCsvReader(stream) : ExcelReaderFactory.CreateReader(stream))
            {
                int index = 0;
                // A do-while is used because the reader starts on the first sheet, and NextResult
                // moves to the next one until none are left.
                do
                {
                    if (SheetIndex == -1 || SheetIndex == index)
                    {
                        ds.Tables.Add(ReadSheet(reader, IsFirstRowColumnHeader, IgnoreDataExpression));
                    }
                    index++;
                } while (reader.NextResult());
            }

            // An index past the last sheet, or any negative value other than -1, selects nothing
            // and ends up here.
            if (ds.Tables.Count == 0)
            {
                throw new ArgumentOutOfRangeException("SheetIndex");
            }

            return ds;
        }

        /// <summary>
        /// 현재 시트를 읽는다. 헤더가 없거나 빈 칼럼은 Column0, Column1 ...
        /// IgnoreDataExpression이면 모든 칼럼이 string, 아니면 칼럼 값들의 형식(섞여 있으면 object)
        /// </summary>
        private static DataTable ReadSheet(IExcelDataReader reader, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = reader.GetValue(i);
                }
                rows.Add(values);
            }

            DataTable dt = new DataTable(reader.Name);
            // Without a header row, every name falls through to ColumnN below and all rows are
            // data.
            object[] header = IsFirstRowColumnHeader && rows.Count > 0 ? rows[0] : new object[0];
            List<object[]> data = rows.Skip(IsFirstRowColumnHeader ? 1 : 0).ToList();
            // The width is taken from the widest row, including the header, so ragged rows still
            // get a column for every cell.
            int count = rows.Count == 0 ? 0 : rows.Max(r => r.Length);

            for (int i = 0; i < count; i++)
            {
                string name = i < header.Length && header[i] != null ? header[i].ToString() : "";
                // Empty or repeated names take their position instead: headers "Name", "", "Name"
                // become Name, Column1, Column2.
                if (name == "" || dt.Columns.Contains(name))
                {
                    name = "Column" + i;
                }

                // The type is chosen from the non-null data cells: only doubles gives double,
                // doubles mixed with strings gives object, and all-null gives string.
                List<Type> types = data.Where(r => i < r.Length && r[i] != null).Select(r => r[i].GetType()).Distinct().ToList();
                dt.Columns.Add(name, IgnoreDataExpression || types.Count == 0 ? typeof(string) : types.Count == 1 ? types[0] : typeof(object));
            }

            foreach (object[] values in data)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < values.Length; i++)
                {
                    // A row shorter than the table leaves its trailing cells at the column
                    // default.
                    row[i] = values[i] == null ? DBNull.Value : IgnoreDataExpression ? values[i].ToString() : values[i];
                }
                dt.Rows.Add(row);
            }

            return dt;
        }
    }
}
