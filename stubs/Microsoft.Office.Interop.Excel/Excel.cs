// Stand-in for Excel's COM interop types, written from DataGridView.ExportToExcel (IXVIVEX.Windows.Controls):
// only the members it calls. The objects themselves come from Excel through COM, which is not here.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool DisplayAlerts { get; set; }
        bool Visible { get; set; }
        bool UserControl { get; set; }
        Workbooks Workbooks { get; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
    }

    public interface Workbook
    {
        object ActiveSheet { get; }
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
    }

    public interface _Worksheet
    {
        Range Rows { get; }
        Range get_Range(object Cell1, object Cell2 = null);
    }

    public interface Worksheet : _Worksheet
    {
    }

    public interface Range
    {
        Range this[object RowIndex] { get; }
        object Value2 { get; set; }
        object NumberFormat { get; set; }
        object VerticalAlignment { get; set; }
        Range EntireColumn { get; }
        Font Font { get; }
        object AutoFit();
    }

    public interface Font
    {
        object Bold { get; set; }
    }

    public enum XlVAlign
    {
        /// <summary>
        /// Here xlVAlignCenter is 0, while Excel's interop enum gives it -4108.
        /// </summary>
        xlVAlignCenter
    }

    public enum XlSaveAsAccessMode
    {
        /// <summary>
        /// Here xlNoChange is 0, while Excel's interop enum gives it 1.
        /// </summary>
        xlNoChange
    }
}
