using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// FileUpload 테이블의 행: 행의 종류(RowType)를 압니다.
    /// </summary>
    public class TableRow : System.Web.UI.WebControls.TableRow
    {
        /// <summary>
        /// 데이터 행을 만듭니다.
        /// </summary>
        public TableRow() : this(-1, null, DataControlRowType.DataRow, DataControlRowState.Normal)
        {
        }

        /// <summary>
        /// 지정된 종류의 행을 만듭니다. FileUpload는 행의 종류(RowType)만 읽습니다.
        /// </summary>
        public TableRow(int ItemIndex, object DataItem, DataControlRowType RowType, DataControlRowState RowState)
        {
            this.RowType = RowType;
        }

        public DataControlRowType RowType { get; private set; }
    }

    /// <summary>
    /// FileUpload 테이블의 머리글 행
    /// </summary>
    public class TableHeaderRow : TableRow
    {
        public TableHeaderRow() : base(-1, null, DataControlRowType.Header, DataControlRowState.Normal)
        {
            this.TableSection = TableRowSection.TableHeader;
        }
    }

    /// <summary>
    /// FileUpload 테이블의 바닥글 행
    /// </summary>
    public class TableFooterRow : TableRow
    {
        public TableFooterRow() : base(-1, null, DataControlRowType.Footer, DataControlRowState.Normal)
        {
            this.TableSection = TableRowSection.TableFooter;
        }
    }
}
