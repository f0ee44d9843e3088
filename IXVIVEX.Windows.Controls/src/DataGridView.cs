using IXVIVEX.Common;
using IXVIVEX.Windows.Controls.Design;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
//Library
using IXVIVEX.International;
using System.Runtime.InteropServices;

namespace IXVIVEX.Windows.Controls
{
    /// <summary>
    /// IXVIVEX 프레임워크에서 사용하기 위해서 상속받은 DataGridView 클래스입니다.
    /// 밴드(그룹 헤더), 동일 행 열, 엑셀 저장기능 등을 제공합니다.
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    {
        #region Private Members

        /// <summary>
        /// 생성자(Constructor) 실행 중 바인딩 작업의 완료 여부를 저장하는 변수
        /// </summary>
        bool _isDataBindingCompleted;

        /// <summary>
        /// 사용자의 행 추가 가능여부를 저장하는 변수
        /// </summary>
        bool _allowUserToAddRows;

        CheckBox __CHK = new CheckBox();
        /// <summary>
        /// 컬럼 자동 생성 여부를 저장하는 변수
        /// </summary>
        bool _autoGenerateColumns;

        System.Windows.Forms.DataGridViewAutoSizeColumnsMode _autoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;

        Color _backgroundColor = Color.White;

        /// <summary>
        /// 병합을 적용할 컬럼 정보를 저장하는 컬렉션
        /// </summary>
        Collection<DataGridViewColumn> _mergeColumns;

        DockStyle _dock = DockStyle.Fill;

        DataGridViewSelectionMode _selectionMode = DataGridViewSelectionMode.FullRowSelect;

        /// <summary>
        /// 읽기전용 모드 여부를 저장하는 변수
        /// </summary>
        bool _readOnly;

        /// <summary>
        /// 밴드 Draw 실행 여부
        /// </summary>
        bool _bandDrawn;

        /// <summary>
        /// Stays -1 until a bind completes with at least one row. After that it holds the last
        /// row-header width, so OnRowHeadersWidthChanged can move the header checkbox by the
        /// difference.
        /// </summary>
        int _previousRowHeadersWidth = -1;

        #endregion

        #region Constructors

        public DataGridView()
        {
            // Bands must exist before the default-value loop below runs, because painting and
            // lookups iterate it without a null check.
            Bands = new System.Collections.Generic.List<DataGridViewBandColumn>();

            // Each public property that declares a DefaultValueAttribute is assigned that value
            // here. The runtime state then matches what the designer treats as default and does
            // not serialize: for example, FullRowSelect, AllCells, Fill, White and read-only
            // false.
            foreach (PropertyDescriptor _property in TypeDescriptor.GetProperties(this))
            {
                // A property without the attribute yields null here and is left as the base class
                // set it.
                DefaultValueAttribute _attribute = (DefaultValueAttribute)_property.Attributes[typeof(DefaultValueAttribute)];

                if (_attribute != null)
                    _property.SetValue(this, _attribute.Value);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// 사용자가 새로운 행을 추가할 수 있는지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("사용자가 새로운 행을 추가할 수 있는지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool AllowUserToAddRows
        {
            get
            {
                return _allowUserToAddRows;
            }
            set
            {
                _allowUserToAddRows = value;
                base.AllowUserToAddRows = value;
            }
        }

        /// <summary>
        /// 컬럼을 자동으로 생성할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컬럼을 자동으로 생성할지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool AutoGenerateColumns
        {
            get
            {
                return _autoGenerateColumns;
            }
            set
            {
                _autoGenerateColumns = value;
                base.AutoGenerateColumns = _autoGenerateColumns;
            }
        }

        /// <summary>
        /// 우측 마우스 클릭 시, 해당 행을 선택할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("우측 마우스 클릭 시, 해당 행을 선택할지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "True")]
        public bool AutoSelectRowWithRightButton { get; set; }

        /// <summary>
        /// 컬럼의 사이즈 모드를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컬럼의 사이즈 모드를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(System.Windows.Forms.DataGridViewAutoSizeColumnsMode), "AllCells")]
        public new System.Windows.Forms.DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return _autoSizeColumnsMode; }
            set
            {
                _autoSizeColumnsMode = value;
                base.AutoSizeColumnsMode = _autoSizeColumnsMode;
            }
        }

        /// <summary>
        /// 밴드를 저장할 리스트 컬렉션을 가져오거나 저장합니다.
        /// </summary>
        [Browsable(false)]
        public List<DataGridViewBandColumn> Bands { get; private set; }

        /// <summary>
        /// 배경색을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("배경색을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(Color), "White")]
        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                base.BackgroundColor = _backgroundColor;
            }
        }

        /// <summary>
        /// Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty { get; set; }

        /// <summary>
        /// 데이터그리드의 데이터소스를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("데이터그리드의 데이터소스를 가져오거나 저장합니다.")]
        public new virtual object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // This branch requires the value to be a DataTable. It adds a bool "__CHK" data
                // column that defaults to false, so every row gets a checkbox cell bound to the
                // table. A null value clears the grid through the other branch.
                if (this.ShowHeaderCheckBox == true && value != null)
                {
                    DataTable _dt = (System.Data.DataTable)value;
                    // The data column is added only once, so binding the same table again does not
                    // fail on a duplicate column name.
                    if (!_dt.Columns.Contains("__CHK"))
                        _dt.Columns.Add(new DataColumn("__CHK", typeof(bool))
                        {
                            DefaultValue = false
                        });

                    // An existing grid column named "__CHK" is dropped before rebinding. The code
                    // below then creates or renames exactly one such column.
                    if (this.Columns.Contains("__CHK"))
                    {
                        // With DelegateProperty set, grid changes are marshalled through Invoke
                        // onto the thread that owns the control handle. SafeInvoke runs them at
                        // once when no Invoke is needed, as before the handle exists.
                        if (DelegateProperty)
                            Invoker.SafeInvoke(this, () => { this.Columns.Remove("__CHK"); }, true);
                        else
                            this.Columns.Remove("__CHK");
                    }

                    if (DelegateProperty)
                        Invoker.SafeInvoke(this, () => { base.DataSource = _dt; }, true);
                    else
                        base.DataSource = _dt;


                    // ReadOnly is lowered while the checkbox column is set up and restored at the
                    // end of this branch. The grid stays read-only for other columns only as far
                    // as the caller set it.
                    bool _previousReadOnly = this.ReadOnly;
                    if (this.ReadOnly == true)
                    {
                        if (DelegateProperty)
                            Invoker.SafeInvoke(this, () => { this.ReadOnly = false; }, true);
                        else
                            this.ReadOnly = false;
                    }

                    // The header checkbox is detached first and added again further down, so
                    // repeated binding leaves one instance among the child controls.
                    if (DelegateProperty)
                        Invoker.SafeInvoke(this, () => { this.Controls.Remove(__CHK); }, true);
                    else
                        this.Controls.Remove(__CHK);

                    if (this.AutoGenerateColumns == true)
                    {
                        foreach (System.Windows.Forms.DataGridViewColumn _column in this.Columns)
                        {
                            if (_column.Name == "__CHK")
                            {
                                _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                                _column.DataPropertyName = "__CHK";
                                _column.Name = "__CHK";
                                _column.HeaderText = "";
                            }
                        }

                        // Display index 0 puts the checkbox column first, directly after the row
                        // headers, next to where the header checkbox is placed.
                        Invoker.SafeInvoke(this, () => { this.Columns["__CHK"].DisplayIndex = 0; }, true);
                    }
                    else
                    {
                        // Without auto-generation no column would show the "__CHK" data, so a
                        // checkbox column bound to it is created here.
                        DataGridViewCheckBoxColumn _chkColumn = new DataGridViewCheckBoxColumn();
                        _chkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        _chkColumn.DataPropertyName = "__CHK";
                        _chkColumn.Name = "__CHK";
                        _chkColumn.HeaderText = "";

                        Invoker.SafeInvoke(this, () => { this.Columns.Add(_chkColumn); }, true);
                        Invoker.SafeInvoke(this, () => { this.Columns["__CHK"].DisplayIndex = 0; }, true);
                    }

                    __CHK.DelegateProperty = true;
                    __CHK.BackColor = Color.Transparent;
                    // Column and row index -1 address the top-left header cell. The checkbox sits
                    // 3 pixels right of that cell's right edge and 3 pixels below its top, which
                    // puts it over the first column header. For example, a header cell at X 0 and
                    // width 41 puts the checkbox at X 44.
                    var _header = this.GetCellDisplayRectangle(-1, -1, true);
                    __CHK.Size = new Size(18, 18);
                    __CHK.Location = new Point(_header.Location.X + _header.Width + 3, _header.Location.Y + 3);
                    Invoker.SafeInvoke(this, () => { this.Controls.Add(__CHK); }, true);
                    __CHK.Click += __CHK_Click;

                    // This restores the ReadOnly value saved before setup.
                    if (DelegateProperty)
                        Invoker.SafeInvoke(this, () => { this.ReadOnly = _previousReadOnly; }, true);
                    else
                        this.ReadOnly = _previousReadOnly;
                }
                else
                {
                    // Without the header checkbox, any data source type (or null) is passed
                    // through unchanged.
                    if (DelegateProperty)
                        Invoker.SafeInvoke(this, () => { base.DataSource = value; }, true);
                    else
                        base.DataSource = value;
                }
            }
        }

        /// <summary>
        /// Dock 스타일을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Dock 스타일을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(System.Windows.Forms.DockStyle), "Fill")]
        public new System.Windows.Forms.DockStyle Dock
        {
            get { return this._dock; }
            set
            {
                _dock = value;
                base.Dock = value;
            }
        }

        /// <summary>
        /// 컨트롤의 활성화여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "True")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화여부를 가져오거나 저장합니다.")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (DelegateProperty)
                    Invoker.SafeInvoke(this, () => base.Enabled = value);
                else
                    base.Enabled = value;
            }
        }

        /// <summary>
        /// 컬럼 단위로 동일한 데이터를 합칠 컬럼들을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컬럼 단위로 동일한 데이터를 합칠 컬럼들을 가져오거나 저장합니다.")]
        [Editor(typeof(UITypeEditorDropDownCollection), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<DataGridViewColumn> MergeColumns
        {
            get
            {
                // The collection is created on first read, so callers and painting code never see
                // null unless a null is assigned through the setter.
                if (_mergeColumns == null)
                    _mergeColumns = new Collection<DataGridViewColumn>();
                return _mergeColumns;
            }
            set { _mergeColumns = value; }
        }

        /// <summary>
        /// 행의 선택 모드를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("행의 선택 모드를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(System.Windows.Forms.DataGridViewSelectionMode), "FullRowSelect")]
        public new System.Windows.Forms.DataGridViewSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                base.SelectionMode = _selectionMode;
            }
        }

        /// <summary>
        /// 좌측상단의 컬럼헤더에 체크박스를 사용할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "False")]
        [Category("IXVIVEX Framework")]
        [Description("좌측상단의 컬럼헤더에 체크박스를 사용할 것인지 여부를 가져오거나 저장합니다.")]
        public bool ShowHeaderCheckBox { get; set; }

        /// <summary>
        /// 읽기전용 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컬럼의 사이즈 모드를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public new bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                base.ReadOnly = _readOnly;
            }
        }

        /// <summary>
        /// 컨트롤의 Visible을 가져오거나 저장합니다.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (DelegateProperty)
                    Invoker.SafeInvoke(this, () => base.Visible = value);
                else
                    base.Visible = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// This sets the "__CHK" value of every row in the bound DataTable to the header checkbox's
        /// state. It requires the data source to be a DataTable.
        /// </summary>
        void __CHK_Click(object sender, EventArgs e)
        {
            // A grid cleared with a null DataSource has no rows to check.
            ((DataTable)this.DataSource)?.AsEnumerable().ToList().ForEach(r => r["__CHK"] = __CHK.Checked);
            // EndEdit commits a checkbox cell that is still in edit mode, so the bulk change is
            // not overwritten by a pending edit.
            this.EndEdit();
        }

        /// <summary>
        /// 사용자가 지금 사용중인 데이터그리드를 복제하여 새로운 IXVIVEX.Windows.Controls.DataGridView를 생성합니다.
        /// 컬럼들과 속성정보는 복제합니다. 데이터그리드에서 선택된 행 정보 등은 복사하지 않습니다.
        /// </summary>
        /// <returns>지금 소속되어 있는 데이터그리드의 복제본을 반환합니다.</returns>
        public DataGridView Copy()
        {
            // The copy gets cloned column definitions and a copy of the table data. Later edits to
            // either grid do not reach the other's rows. The data source must be a DataTable.
            DataGridView _DataGridView = new DataGridView();
            try
            {
                foreach (DataGridViewColumn _currentColumn in this.Columns)
                {
                    _DataGridView.Columns.Add(_currentColumn.Clone() as DataGridViewColumn);
                }
                _DataGridView.DataSource = ((DataTable)this.DataSource).Copy();
                // The copy never shows a new-row line, whatever this grid's setting is.
                _DataGridView.AllowUserToAddRows = false;
                _DataGridView.Refresh();
            }

            catch
            {
                throw;
            }
            return _DataGridView;
        }

        /// <summary>
        /// 이미 그려진 데이터그리드를 엑셀로 내보냅니다. 파일로 저장하지 않고 엑셀 화면에 표시합니다.
        /// </summary>
        public void ExportToExcel()
        {
            try
            {
                ExportToExcel(null, null, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이미 그려진 데이터그리드를 엑셀로 저장합니다.
        /// </summary>
        /// <param name="FileName">사용자가 데이터그리드를 엑셀에 저장하기 원하는 사용자의 원하는 경로와 파일명입니다. 
        /// 잘못된 확장자가 입력될시, 확장자는 Excel 97-2003로 설정됩니다. 
        /// Excel 97-2003 확장자는 .xls 이며 Integrated Excel 확장자는 .xlsx 입니다.
        /// </param>
        public void ExportToExcel(string FileName)
        {
            try
            {
                ExportToExcel(null, FileName, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  이미 그려진 데이터그리드를 엑셀로 내보냅니다.
        /// </summary>
        /// <param name="Format">
        /// 첫번째 문자열은 서식을 적용할 엑셀의 컬럼 문자입니다. 예를 들어 A라면 A열의 2행부터 마지막 행까지 서식이 적용됩니다.
        /// 두번째 문자열은 설정하고자 하는 엑셀 셀 서식 문자열입니다.
        /// </param>
        public void ExportToExcel(Dictionary<string, string> Format)
        {
            try
            {
                ExportToExcel(Format, null, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이미 그려진 데이터그리드를 엑셀로 저장합니다.
        /// </summary>
        /// <param name="Format">
        /// 첫번째 문자열은 서식을 적용할 엑셀의 컬럼 문자입니다. 예를 들어 A라면 A열의 2행부터 마지막 행까지 서식이 적용됩니다.
        /// 두번째 문자열은 설정하고자 하는 엑셀 셀 서식 문자열입니다.
        /// </param>
        /// <param name="FileName">사용자가 데이터그리드를 엑셀에 저장하기 원하는 사용자의 원하는 경로와 파일명입니다. 
        /// 잘못된 확장자가 입력될시, 확장자는 Excel 97-2003로 설정됩니다. 
        /// Excel 97-2003 확장자는 .xls 이며 Integrated Excel 확장자는 .xlsx 입니다.
        /// </param>
        public void ExportToExcel(Dictionary<string, string> Format, string FileName)
        {
            try
            {
                ExportToExcel(Format, FileName, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이미 그려진 데이터그리드를 엑셀로 저장합니다.
        /// </summary>
        /// <param name="Format">
        /// 첫번째 문자열은 서식을 적용할 엑셀의 컬럼 문자입니다. 예를 들어 A라면 A열의 2행부터 마지막 행까지 서식이 적용됩니다.
        /// 두번째 문자열은 설정하고자 하는 엑셀 셀 서식 문자열입니다.
        /// </param>
        /// <param name="FileName">
        /// 저장 대화상자에 기본으로 표시할 경로와 파일명입니다. 비어 있으면 저장하지 않고 엑셀 화면에만 표시합니다.
        /// </param>
        /// <param name="ShowInvisibleColumns">true이면 모든 컬럼을, false이면 보이는 컬럼(헤더 체크박스 컬럼 제외)만 내보냅니다.</param>
        public void ExportToExcel(Dictionary<string, string> Format, string FileName, bool ShowInvisibleColumns)
        {
            // This overload is the one the others call. A null Format means no number formats, and
            // a null FileName means the workbook is only shown in Excel.
            try
            {
                // 로컬에 엑셀 어플리케이션이 설치되어 있는지를 확인합니다.
                if (Type.GetTypeFromProgID("Excel.Application") == null)
                    throw new ArgumentException(LanguageManager.GetString("There_is_no_Excel_application_in_this_PC"));

                //엑셀을 실행합니다.
                Microsoft.Office.Interop.Excel.Application _excelObject = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"))) as Microsoft.Office.Interop.Excel.Application;
                _excelObject.DisplayAlerts = false; // false : 파일저장 등을 실행하는 경우 윙~하는 구형 컴퓨터 에러 방지
                // Excel is made visible before the data is written, so the user sees the workbook
                // while it fills.
                _excelObject.Visible = true; // true : 엑셀의 파일 열림을 보여줌. false : 보이지 않게 함

                // Excel WorkSheet를 설정합니다.
                Microsoft.Office.Interop.Excel.Workbook _excelWorkbook = _excelObject.Workbooks.Add(Type.Missing);
                Microsoft.Office.Interop.Excel._Worksheet objWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)_excelWorkbook.ActiveSheet;

                SaveFileDialog _fileDialogExport = new SaveFileDialog();
                // With ShowInvisibleColumns false, hidden columns and the header checkbox column
                // are left out. Sheet column letters then follow this filtered list, not the
                // grid's column indexes.
                List<DataGridViewColumn> _columnCollection =
                  ShowInvisibleColumns == true ? this.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().ToList() :
                  this.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Where(w => w.Visible == true && w.Name != "__CHK").ToList();

                // Array row 0 holds the header texts and grid row n goes to array row n + 1. With
                // 10 rows and 3 columns the array is 11 by 3, written in one call through Value2
                // rather than cell by cell.
                object[,] _arrData = new object[Rows.Count + 1, _columnCollection.Count];
                var _columnTracker = 0;

                foreach (DataGridViewColumn _currentColumn in _columnCollection)
                {
                    _arrData[0, _columnTracker] = _currentColumn.HeaderText;
                    _columnTracker++;
                }
                foreach (DataGridViewRow _currentRow in this.Rows)
                {
                    _columnTracker = 0;
                    foreach (DataGridViewColumn _datacolumn in _columnCollection)
                    {

                        // Values are read by the grid column's own Index, while the array position
                        // follows the filtered list order.
                        _arrData[_currentRow.Index + 1, _columnTracker] = this.Rows[_currentRow.Index].Cells[_datacolumn.Index].Value;
                        _columnTracker++;
                    }
                }
                string _requiredAlphabet = string.Empty;
                string _alphabetCollection = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                int _alphabetSpaceLength = _alphabetCollection.Length;

                // This converts the column count into the last sheet column letter, using two
                // letters at most. With 3 columns the index is (3 - 1) % 26 = 2, giving "C". With
                // 28 columns the first letter is (27 / 26) - 1 = 0, giving "A", and the second is
                // 27 % 26 = 1, giving "B", so the result is "AB".
                if (_columnCollection.Count > _alphabetSpaceLength)
                    _requiredAlphabet = _alphabetCollection.Substring((_columnCollection.Count - 1) / _alphabetSpaceLength - 1, 1);
                _requiredAlphabet = _requiredAlphabet + _alphabetCollection.Substring((_columnCollection.Count - 1) % _alphabetSpaceLength, 1);

                // The range covers the header row plus one sheet row per grid row. With 3 columns
                // and 10 rows it is "A1:C11", which matches the array size.
                string _totalRange = string.Format("A1:{0}{1}", _requiredAlphabet, this.Rows.Count + 1);
                objWorkSheet.get_Range(_totalRange).Value2 = _arrData;

                // Sheet row 1 is the header row written above.
                objWorkSheet.Rows[1].Font.Bold = true;


                string _rangeStart = "A1";
                string _rangeEnd = string.Format("{0}{1}", _requiredAlphabet, this.Rows.Count + 1);
                objWorkSheet.get_Range(_rangeStart, _rangeEnd).VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                // Excel 파일에 포멧을 설정합니다.
                if (Format != null)
                {
                    foreach (KeyValuePair<string, string> formatpair in Format)
                    {
                        // Formats start at row 2 so the header text in row 1 keeps its general
                        // format. A key of "B" with 10 grid rows formats B2:B11. Keys are sheet
                        // column letters after any filtering of columns, not grid column names.
                        _rangeStart = string.Format("{0}2", formatpair.Key);
                        _rangeEnd = string.Format("{0}{1}", formatpair.Key, this.Rows.Count + 1);
                        objWorkSheet.get_Range(_rangeStart, _rangeEnd).NumberFormat = formatpair.Value;
                    }
                }
                // 파일을 저장소로 저장합니다.
                objWorkSheet.get_Range(_totalRange).EntireColumn.AutoFit();

                // The save dialog is shown only when a file name is given. It is pre-filled from
                // that name, and the workbook stays open in Excel whether or not the user saves.
                if (FileName != null && FileName != "")
                {
                    System.IO.FileInfo _file = new System.IO.FileInfo(FileName);

                    _fileDialogExport.RestoreDirectory = false;
                    // FileInfo needs a path with a resolvable directory. A bare file name resolves
                    // against the current working directory.
                    _fileDialogExport.InitialDirectory = _file.Directory.FullName;
                    _fileDialogExport.FileName = _file.Name;
                    if (_file.Extension.ToLower() == ".xlsx")
                        _fileDialogExport.Filter = "Excel Integrated|*.xlsx|Excel 97 - 2003|*.xls";
                    else if (_file.Extension.ToLower() == ".xls")
                        _fileDialogExport.Filter = "Excel 97 - 2003|*.xls|Excel Integrated|*.xlsx";
                    else
                        _fileDialogExport.Filter = "Excel 97 - 2003|*.xls|Excel Integrated|*.xlsx";
                    if (_fileDialogExport.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Saving does not close the workbook. The user keeps control of the
                        // visible Excel instance after this method returns.
                        _excelWorkbook.SaveAs(_fileDialogExport.FileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    }
                }
                _excelObject.Visible = true;
                // UserControl true keeps Excel open for the user after the COM references below
                // are released.
                _excelObject.UserControl = true;

                // Releasing the workbook, sheet and application references and then collecting
                // lets the interop wrappers go without closing Excel.
                if (_excelWorkbook != null)
                    Marshal.ReleaseComObject(_excelWorkbook);

                if (objWorkSheet != null)
                    Marshal.ReleaseComObject(objWorkSheet);

                if (_excelObject != null)
                    Marshal.ReleaseComObject(_excelObject);

                _excelWorkbook = null;
                objWorkSheet = null;
                _excelObject = null;

                GC.Collect();
            }
            catch
            {
                throw;
            }
        }

        #region MergeColumn logic
        /// <summary>
        /// 컬럼 병합 정보를 얻어옵니다.
        /// </summary>
        /// <param name="displayColumnIndex"></param>
        /// <returns></returns>
        public DataGridViewColumn GetMergeInfo(int displayColumnIndex)
        {
            // The match is on the grid column Index, not DisplayIndex.
            foreach (DataGridViewColumn col in MergeColumns)
            {
                if (col.Index == displayColumnIndex)
                    return col;
            }
            return null;
        }
        #endregion

        #region Band
        /// <summary>
        /// 밴드 정보를 얻어옵니다.
        /// </summary>
        /// <param name="displayColumnIndex"></param>
        /// <returns></returns>
        public DataGridViewBandColumn GetBandInfo(int displayColumnIndex)
        {
            // Bands match on DisplayIndex through HasColumn. The first band that contains the
            // column wins, so overlapping bands show only the earlier one.
            foreach (DataGridViewBandColumn _bandInfo in this.Bands)
            {
                if (_bandInfo.HasColumn(displayColumnIndex))
                    return _bandInfo;
            }
            return null;
        }

        /// <summary>
        /// 병합 여부를 반환합니다.
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public bool IsMergeColumn(int columnIndex)
        {
            foreach (DataGridViewColumn col in MergeColumns)
            {
                if (col.Index == columnIndex)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 특정 행이나 열을 클릭하는 이벤트를 강제로 실행시킵니다.
        /// </summary>
        /// <param name="RowNum"></param>
        /// <param name="ColumnNum"></param>
        public void RaiseCellClick(int RowNum, int ColumnNum)
        {
            // This calls OnCellClick directly, so CellClick handlers run without a mouse click and
            // without changing the selection.
            this.OnCellClick(new System.Windows.Forms.DataGridViewCellEventArgs(RowNum, ColumnNum));
        }

        /// <summary>
        /// 헤더에 추가된 체크박스를 갖춘 컬럼을 보여지지 않게 합니다. 
        /// ShowHeaderCheckBox 속성 여부와는 상관이 없이 동작합니다.
        /// 이전에 그리드에 추가된 체크박스까지 함께 보여지지 않습니다.
        /// </summary>
        public void HideHeaderCheckBox()
        {
            // Only the checkbox control is hidden. The "__CHK" column and its data stay, and the
            // next DataSource assignment does not make the control visible again by itself.
            __CHK.Visible = false;
        }

        /// <summary>
        /// 밴드를 추가합니다.
        /// </summary>
        /// <param name="band">IXVIVEX.Windows.Controls.DataGridViewBandColumn 클래스 개체입니다. 각종 밴드 정보를 포함하고 있습니다.</param>
        public void AddBand(DataGridViewBandColumn band)
        {
            // A band added here is painted only for columns in its Columns list. Header height is
            // not adjusted here; that happens only for band columns found in OnPaint.
            this.Bands.Add(band);
        }

        /// <summary>
        /// 컬럼 병합 정보를 추가합니다.
        /// </summary>
        /// <param name="info">병합할 컬럼을 지정합니다.</param>
        public void AddMerge(DataGridViewColumn info)
        {
            this.MergeColumns.Add(info);
        }

        /// <summary>
        /// Style로부터 StringFormat 정보를 얻어옵니다.
        /// </summary>
        /// <remarks>
        /// alignment에 해당하는 컬럼의 문자를 그릴 때 사용할 StringFormat
        /// 개체를 적절히 생성해서 반환합니다.
        /// </remarks>
        private StringFormat GetAlignment(DataGridViewContentAlignment cellAlign)
        {
            // Each alignment maps to a horizontal Alignment and a vertical LineAlignment. NotSet
            // and any other value fall back to left and vertically centred, which is the grid's
            // usual text position.
            StringFormat _stringFormat = new StringFormat();

            switch (cellAlign)
            {
                case DataGridViewContentAlignment.BottomCenter:
                    _stringFormat.Alignment = StringAlignment.Center;
                    _stringFormat.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                    _stringFormat.Alignment = StringAlignment.Near;
                    _stringFormat.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomRight:
                    _stringFormat.Alignment = StringAlignment.Far;
                    _stringFormat.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.MiddleCenter:
                    _stringFormat.Alignment = StringAlignment.Center;
                    _stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleLeft:
                    _stringFormat.Alignment = StringAlignment.Near;
                    _stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleRight:
                    _stringFormat.Alignment = StringAlignment.Far;
                    _stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                    _stringFormat.Alignment = StringAlignment.Center;
                    _stringFormat.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopLeft:
                    _stringFormat.Alignment = StringAlignment.Near;
                    _stringFormat.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopRight:
                    _stringFormat.Alignment = StringAlignment.Far;
                    _stringFormat.LineAlignment = StringAlignment.Near;
                    break;
                default:
                    _stringFormat.Alignment = StringAlignment.Near;
                    _stringFormat.LineAlignment = StringAlignment.Center;
                    break;
            }
            return _stringFormat;
        }
        /// <summary>
        /// 밴드에 속한 컬럼들을 다시 그리도록 무효화합니다.
        /// </summary>
        private void InvalidateBands()
        {
            try
            {
                // Every column of every band is repainted, because the band strip spans several
                // header cells and a change in one can move the shared rectangle.
                foreach (DataGridViewBandColumn _bandInfo in this.Bands)
                {
                    if (this.DelegateProperty)
                        this.SafeInvoke(delegate
                        {
                            foreach (DataGridViewColumn _bandColumn in _bandInfo.Columns)
                            {
                                this.InvalidateColumn(_bandColumn.Index);
                            }
                        }, true);
                    else
                    {
                        foreach (DataGridViewColumn _bandColumn in _bandInfo.Columns)
                        {
                            this.InvalidateColumn(_bandColumn.Index);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void InvalidateMergedRows()
        {
            foreach (DataGridViewColumn _mergeColumn in MergeColumns)
            {
                this.InvalidateColumn(_mergeColumn.Index);
            }
        }

        /// <summary>
        /// The band rectangle runs from the left edge of the first displayed member column to the
        /// right edge of the last displayed one. Columns scrolled out of view are skipped, so a
        /// partly visible band is clipped to what is on screen.
        /// </summary>
        private void PaintBand(DataGridViewBandColumn band, Graphics g, Rectangle clip, StringFormat sf)
        {
            DataGridViewCell _dgvCell = null;
            Rectangle _bandRect = new Rectangle();
            bool _isFirstCell = true;

            for (int j = 0; j < band.Columns.Count; j++)
            {
                _dgvCell = band.Columns[j].HeaderCell;
                if (_dgvCell.Displayed)
                {
                    Rectangle _dgvCellRec =
                    this.GetCellDisplayRectangle(_dgvCell.ColumnIndex, -1, false);

                    if (_isFirstCell)
                    {
                        // The offsets of 1 make the band border overlap the grid lines of the
                        // header cells beneath it.
                        _bandRect.X = _dgvCellRec.X - 1;

                        _bandRect.Y = 1;

                        _isFirstCell = false;
                    }
                    _bandRect.Width = (_dgvCellRec.Right - _bandRect.Left) - 1;
                }
            }
            // The band takes the top half of the header height. With the 50-pixel height set in
            // OnPaint, the band is 25 pixels tall and the column caption gets the lower 25.
            _bandRect.Height = (this.ColumnHeadersHeight / 2);

            // Nothing is drawn when the band does not reach the area being repainted. This also
            // covers the empty rectangle left when no member column is displayed.
            if (!clip.IntersectsWith(_bandRect))
                return;
            DataGridViewCellStyle _colStyle = this.ColumnHeadersDefaultCellStyle;

            SolidBrush _sbrush =
              new SolidBrush(_colStyle.ForeColor.A == 0 ? this.DefaultCellStyle.ForeColor : _colStyle.ForeColor);

            Pen _gridLines = new Pen(this.GridColor);

            // When UseBackColor is false, the band takes the normal header background.
            SolidBrush backBrush = band.UseBackColor == true ? new SolidBrush(band.BackColor) : new SolidBrush(_colStyle.BackColor);

            g.FillRectangle(backBrush, _bandRect);

            g.DrawRectangle(_gridLines, _bandRect);

            g.DrawString(band.HeaderText,
            _colStyle.Font == null ? this.DefaultCellStyle.Font : _colStyle.Font,
            _sbrush,
            _bandRect, sf);

            _sbrush.Dispose();

            _gridLines.Dispose();

            backBrush.Dispose();
        }

        private void PaintBandedColumn(DataGridViewCellPaintingEventArgs e)
        {

            // Only header cells (row -1) of columns that belong to a band are custom painted.
            // Every other cell goes on to the normal painting path.
            if (e.RowIndex == -1)
            {
                bool _isBandColumn = false;

                DataGridViewBandColumn _bandInfo = null;

                foreach (DataGridViewBandColumn _band in this.Bands)
                {
                    if (e.ColumnIndex >= 0 && _band.HasColumn(this.Columns[e.ColumnIndex].DisplayIndex))
                    {
                        _isBandColumn = true;

                        _bandInfo = _band;
                        break;
                    }
                }
                if (_isBandColumn)
                {

                    // The column's own caption is drawn in the lower half of its header cell. The
                    // upper half is left to PaintBand, which is called for the whole band from
                    // within each member cell's paint.
                    int _bandHeight = e.CellBounds.Height / 2;

                    Rectangle recCol1 = new System.Drawing.Rectangle
                    (e.CellBounds.X - 1, e.CellBounds.Y + _bandHeight,
                    e.CellBounds.Width, _bandHeight - 1);
                    Graphics g = e.Graphics;

                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    using (StringFormat _stringFormatManager = new StringFormat())
                    {

                        _stringFormatManager.LineAlignment = StringAlignment.Center;

                        _stringFormatManager.Trimming = StringTrimming.EllipsisCharacter;

                        _stringFormatManager.Alignment = StringAlignment.Center;

                        DataGridViewCellStyle _colStyle = this.ColumnHeadersDefaultCellStyle;

                        SolidBrush _sbrush =
                                new SolidBrush(_colStyle.ForeColor.A == 0 ? this.DefaultCellStyle.ForeColor : _colStyle.ForeColor);
                        Pen _gridLines = new Pen(this.GridColor);

                        SolidBrush cellBackground = new SolidBrush(_colStyle.BackColor);

                        g.FillRectangle(cellBackground, recCol1);

                        g.DrawRectangle(_gridLines, recCol1);
                        if (e.FormattedValue != null)
                        {
                            g.DrawString(e.FormattedValue.ToString(),
                            _colStyle.Font == null ? this.DefaultCellStyle.Font : _colStyle.Font,
                            _sbrush,
                            recCol1,
                            _stringFormatManager);
                        }

                        _sbrush.Dispose();

                        _gridLines.Dispose();

                        cellBackground.Dispose();

                        PaintBand(_bandInfo, g, e.ClipBounds, _stringFormatManager);
                    }
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                    // Handled stops the base class from painting the standard header over the two
                    // halves.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 행 병합을 그립니다.
        /// </summary>
        private void PaintMergeRow(System.Data.DataTable dt, string dataColName, int dispColIndex, Graphics g)
        {
            // This draws one rectangle for each run of consecutive displayed rows whose raw value
            // in the data column and formatted cell text are both equal. Rows of 5, 5, 7 give a
            // two-row block followed by a single block. It requires each row to be bound to a
            // DataRowView whose table has a column with the grid column's name; other rows (the
            // new row, sources other than a DataTable) are skipped and OnCellPainting paints them.
            if (this.Rows.Count < 1)
                return;
            Rectangle columnRectangle = this.GetColumnDisplayRectangle(dispColIndex, true);

            string cellString = null;
            string currentString = null;
            string nextCellString = null;
            string nextString = null;

            int merge = 0;
            int j = 0;

            for (int i = 0; i < this.Rows.Count; i++)
            {
                var row = Rows[i];
                var drView = row.DataBoundItem as DataRowView;

                if (row.Displayed && drView != null)
                {
                    cellString = drView[dataColName].ToString();
                    currentString = row.Cells[dispColIndex].FormattedValue.ToString();
                    merge = 0;
                    for (j = i + 1; j < this.Rows.Count; j++)
                    {
                        row = Rows[j];

                        drView = row.DataBoundItem as DataRowView;

                        // A run stops at the first row that is not displayed, so a block never
                        // reaches past the visible area.
                        if (!row.Displayed || drView == null)
                            break;

                        nextCellString = drView[dataColName].ToString();
                        nextString = row.Cells[dispColIndex].FormattedValue.ToString();

                        // Both comparisons are case-sensitive, and both the raw and the formatted
                        // text must match. Two values that format alike but differ underneath are
                        // not merged.
                        if (string.Compare(cellString, nextCellString, false) != 0
                            || string.Compare(currentString, nextString, false) != 0)
                            break;

                        merge++;
                    }
                    DataGridViewCellStyle _mergeColumnStyle =
                        this.Columns[dispColIndex].DefaultCellStyle;
                    Rectangle startRow = this.GetRowDisplayRectangle(i, true);
                    // The block height runs from the top of row i to the bottom of row i + merge,
                    // covering all rows in the run.
                    Rectangle endRow = this.GetRowDisplayRectangle(i + merge, true);

                    SolidBrush _sbrush = new SolidBrush(
                        _mergeColumnStyle.ForeColor.A == 0 ? this.DefaultCellStyle.ForeColor : _mergeColumnStyle.ForeColor);
                    Pen _gridLines = new Pen(this.GridColor);
                    SolidBrush _cellBackgroundDefault = new SolidBrush(this.DefaultCellStyle.BackColor);

                    Rectangle cellRectangle = new Rectangle(
                        columnRectangle.X - 1, startRow.Y - 1,
                        columnRectangle.Width, endRow.Bottom - startRow.Top);

                    // The text is inset by 2 pixels on each side so it does not touch the drawn
                    // border.
                    Rectangle cellRectangleSpacing = new Rectangle(
                        cellRectangle.X + 2, cellRectangle.Y + 2,
                        cellRectangle.Width - 4,
                        cellRectangle.Height - 4);

                    string drawingString = this.Rows[i].Cells[dispColIndex].FormattedValue.ToString();
                    StringFormat _stringFormat = GetAlignment(_mergeColumnStyle.Alignment);
                    _stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    g.FillRectangle(_cellBackgroundDefault, cellRectangle);
                    g.DrawRectangle(_gridLines, cellRectangle);
                    g.DrawString(drawingString,
                         _mergeColumnStyle.Font == null ? this.DefaultCellStyle.Font : _mergeColumnStyle.Font,
                       _sbrush, cellRectangleSpacing, _stringFormat);
                    _sbrush.Dispose();
                    _gridLines.Dispose();
                    _cellBackgroundDefault.Dispose();
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                    // This skips past the rows already covered by the block, so each row is drawn
                    // as part of exactly one block.
                    i = i + merge;
                }
            }
        }
        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Cell이 그려질 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            PaintBandedColumn(e);
            // Data cells of merged columns are not painted here at all. OnPaint draws them
            // afterwards as merged blocks, and painting them here would show the separate cells
            // underneath. Rows without a DataRowView are not merged and are painted as usual.
            if (this.MergeColumns.Count > 0 && e.RowIndex >= 0 && this.Rows[e.RowIndex].DataBoundItem is DataRowView)
            {
                foreach (DataGridViewColumn mergeColumn in MergeColumns)
                {
                    if (e.ColumnIndex == mergeColumn.Index)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            // Row header cells are painted as background plus plain black text at a 3 by 4 pixel
            // offset, showing the row number set during binding, without the current-row glyph.
            if (e.ColumnIndex == -1)
            {
                e.PaintBackground(e.ClipBounds, true);
                e.Graphics.DrawString(Convert.ToString(e.FormattedValue), this.Font, Brushes.Black, e.CellBounds.X + 3, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 컬럼 크기가 변경 되었을 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            // In the designer only the base handler runs, so band and merge repainting and
            // cross-thread Invoke are avoided at design time.
            if (!this.DesignMode)
            {
                if (DelegateProperty)
                    this.SafeInvoke(() => { base.OnColumnWidthChanged(e); }, true);
                else
                    base.OnColumnWidthChanged(e);


                try
                {
                    // A width change moves both the band rectangles and the merged blocks, so both
                    // are repainted.
                    InvalidateBands();

                    this.InvalidateMergedRows();
                }
                catch
                {
                    throw;
                }
            }
            else
                base.OnColumnWidthChanged(e);
        }

        /// <summary>
        /// 바인딩이 완료 되었을 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Clearing the selection means no row appears selected right after a bind.
                this.ClearSelection();

                for (int i = 0; i < this.Rows.Count; i++)
                {
                    // Rows are numbered in descending order: with 3 rows the headers read "3",
                    // "2", "1". N0 adds group separators by culture, for example 1234 becomes
                    // "1,234".
                    this.Rows[i].HeaderCell.Value = string.Format("{0:N0}", this.Rows.Count - i);
                }

                if (this.Rows.Count > 0)
                {
                    // The width is recorded once the row headers hold their numbers. Later width
                    // changes are measured against this value when moving the header checkbox.
                    _previousRowHeadersWidth = this.Rows[0].HeaderCell.Size.Width;
                }

                // OnRowsAdded renumbers only after this flag is set, so rows added during the
                // first bind are not renumbered one at a time.
                _isDataBindingCompleted = true;
            }
            catch
            {
                throw;
            }

            base.OnDataBindingComplete(e);
        }

        /// <summary>
        /// 마우스가 클릭될 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && AutoSelectRowWithRightButton == true)
            {
                System.Windows.Forms.DataGridView.HitTestInfo _hitTest = this.HitTest(e.X, e.Y);

                if (_hitTest.RowIndex > -1)
                {
                    // A right click on a data row selects only that row before the base handling
                    // runs, so a context menu opened on the click acts on that row. Header and
                    // empty-area hits (row -1) leave the selection unchanged.
                    ClearSelection();
                    Rows[_hitTest.RowIndex].Selected = true;
                    // The current cell moves to the clicked row but keeps the current column.
                    CurrentCell = Rows[_hitTest.RowIndex].Cells[CurrentCell.ColumnIndex];
                }
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// 컨트롤의 그려지는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The base grid is painted first, so the merged blocks drawn below end up on top of
            // it.
            base.OnPaint(e);

            // Band 그리기 : 밴드 컬럼이 있을 경우에 한번만 실행
            if (_bandDrawn == false)
            {
                bool _hasBandColumn = false;

                for (int i = 0; i < Columns.Count; i++)
                {

                    if (Columns[i].GetType() == typeof(DataGridViewBandColumn))
                    {
                        DataGridViewBandColumn col = (DataGridViewBandColumn)Columns[i];

                        // Member columns are looked up by name from TargetColumnss. The band
                        // column itself is then hidden, so it only provides the band definition.
                        foreach (var name in col.TargetColumnss)
                            col.Columns.Add(this.Columns[name]);

                        AddBand(col);

                        Columns[i].Visible = false;

                        _hasBandColumn = true;
                    }
                }

                if (_hasBandColumn == true)
                {
                    this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                    // Manual header resizing is enabled so the fixed height of 50 takes effect,
                    // giving 25 pixels each to the band and the captions.
                    this.ColumnHeadersHeight = 50;
                }

                _bandDrawn = true;
            }

            Graphics g = e.Graphics;

            // 행 병합 정보가 있을 떄
            if (MergeColumns.Count > 0)
            {
                // The merge painter reads raw values by column name from the bound rows. Each
                // merge column's Name must therefore match a data column name.
                System.Data.DataTable _dataSource = this.DataSource as DataTable;

                foreach (DataGridViewColumn mergeColumn in MergeColumns)
                {
                    this.PaintMergeRow(_dataSource, mergeColumn.Name, mergeColumn.Index, g);
                }
            }
        }

        /// <summary>
        /// 행이 추가 되었을 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (_isDataBindingCompleted)
                {
                    DataTable _dt = this.DataSource as DataTable;

                    // Renumbering runs only for a DataTable source, once the grid has at least as
                    // many rows as the table.
                    if (_dt != null && _dt.Rows.Count <= Rows.Count)
                    {
                        for (int i = 0; i < _dt.Rows.Count; i++)
                        {
                            this.Rows[i].HeaderCell.Value = string.Format("{0:N0}", _dt.Rows.Count - i + 1);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            base.OnRowsAdded(e);
        }

        /// <summary>
        /// 행 머리글의 너비가 바뀌었을 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowHeadersWidthChanged(EventArgs e)
        {
            try
            {

                // The header checkbox is moved horizontally by the change in row-header width, so
                // it stays over the first column. For example, a width change from 41 to 60 moves
                // it 19 pixels right.
                if (this.ShowHeaderCheckBox && this.Rows.Count > 0)
                {
                    int _currentRowHeadersWidth = this.Rows[0].HeaderCell.Size.Width;

                    int _gap = _currentRowHeadersWidth - this._previousRowHeadersWidth;

                    __CHK.Location = new System.Drawing.Point(__CHK.Location.X + _gap, __CHK.Location.Y);

                    this._previousRowHeadersWidth = _currentRowHeadersWidth;
                }
            }
            catch
            {
                throw;
            }

            base.OnRowHeadersWidthChanged(e);
        }

        /// <summary>
        /// 컨트롤이 스크롤될 때 발생하는 이벤트를 처리하는 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            try
            {
                // Scrolling changes which band members and merged rows are displayed, so their
                // rectangles are recomputed on the next paint.
                InvalidateBands();

                this.InvalidateMergedRows();
            }
            catch
            {
                throw;
            }
        }

        #endregion Events
        #region UserEvents

        /// <summary>
        /// 밴드에 배치할 셀입니다.
        /// </summary>
        public class DataGridViewBandCell : System.Windows.Forms.DataGridViewCell
        {
            /// <summary>
            /// 생성자입니다.
            /// </summary>
            public DataGridViewBandCell()
            {

            }

            /// <summary>
            /// 밴드에 배치할 셀의 포멧을 지정합니다.
            /// </summary>
            public override Type FormattedValueType
            {
                get
                {
                    // A band cell always formats to a string. That is the type the header caption
                    // and band text are drawn from.
                    return typeof(string);
                }
            }
        }

        /// <summary>
        /// 밴드를 구성하는 밴드 레이아웃 컬럼입니다.
        /// </summary>
        public class DataGridViewBandColumn : System.Windows.Forms.DataGridViewColumn
        {
            Collection<DataGridViewColumn> _targetColumns;

            Collection<string> _targetColumnss;

            /// <summary>
            /// 생성자 함수 입니다.
            /// </summary>
            public DataGridViewBandColumn()
            {
                // The band column needs a cell template to be added to a grid. Its cells are never
                // shown, because the column is hidden once it becomes a band.
                CellTemplate = new DataGridViewBandCell();
                Columns = new System.Collections.Generic.List<DataGridViewColumn>();
                // UseBackColor is set before the default-value loop, which sets it to the same
                // value again. BackColor is set there to LightBlue.
                this.UseBackColor = true;

                if (TargetColumns == null)
                    TargetColumns = new Collection<DataGridViewColumn>();

                foreach (PropertyDescriptor _property in TypeDescriptor.GetProperties(this))
                {
                    DefaultValueAttribute _attribute = (DefaultValueAttribute)_property.Attributes[typeof(DefaultValueAttribute)];

                    if (_attribute != null)
                        _property.SetValue(this, _attribute.Value);
                }
            }

            /// <summary>
            /// 밴드의 배경색을 가져오거나 저장합니다.
            /// </summary>
            [DefaultValue(typeof(System.Drawing.Color), "LightBlue")]
            [Category("IXVIVEX Framework")]
            [Description("밴드의 배경색을 가져오거나 저장합니다.")]
            public Color BackColor { get; set; }

            /// <summary>
            /// 밴드의 정보를 가져오거나 저장합니다.
            /// </summary>
            [Category("IXVIVEX Framework")]
            [Editor(typeof(UITypeEditorDropDownCollection), typeof(UITypeEditor))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public Collection<DataGridViewColumn> TargetColumns
            {
                get
                {
                    if (_targetColumns == null)
                        _targetColumns = new Collection<DataGridViewColumn>();

                    return _targetColumns;
                }
                set
                {
                    // Assigning columns also records their names in TargetColumnss. OnPaint
                    // resolves the names against the grid, which avoids using column instances
                    // that the designer may have recreated.
                    _targetColumns = value;

                    Collection<string> _tCollection = new Collection<string>();

                    foreach (DataGridViewColumn _column in value)
                    {
                        _tCollection.Add(_column.Name);
                    }

                    _targetColumnss = _tCollection;
                }
            }

            /// <summary>
            /// 밴드에 속한 컬럼의 이름 목록을 가져오거나 저장합니다.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public Collection<string> TargetColumnss
            {
                get
                {
                    if (_targetColumnss == null)
                        _targetColumnss = new Collection<string>();

                    return _targetColumnss;
                }
                set
                {
                    _targetColumnss = value;
                }
            }

            /// <summary>
            /// 밴드의 컬럼 정보를 가져옵니다.
            /// </summary>
            [Browsable(false)]
            public List<DataGridViewColumn> Columns { get; private set; }

            /// <summary>
            /// 밴드의 배경색의 사용여부를 가져오거나 저장합니다.
            /// </summary>
            [DefaultValue(typeof(bool), "true")]
            [Category("IXVIVEX Framework")]
            [Description("밴드의 배경색의 사용여부를 가져오거나 저장합니다.")]
            public bool UseBackColor { get; set; }

            /// <summary>
            /// 밴드 컬럼의 표시 여부를 가져오거나 저장합니다.
            /// </summary>
            [DefaultValue(typeof(bool), "false")]
            [Category("IXVIVEX Framework")]
            [Description("밴드의 배경색의 사용여부를 가져오거나 저장합니다.")]
            public new bool Visible { get; set; }

            /// <summary>
            /// 밴드 컬럼을 복제합니다.
            /// </summary>
            /// <returns></returns>
            public override object Clone()
            {
                DataGridViewBandColumn _cloneColumn = (DataGridViewBandColumn)base.Clone();

                // The clone and the original share the same TargetColumns and TargetColumnss
                // collection instances, so a change to one list shows in both.
                _cloneColumn.TargetColumns = this.TargetColumns;

                _cloneColumn.TargetColumnss = this._targetColumnss;

                return _cloneColumn;
            }

            /// <summary>
            /// 밴드의 특정 열을 보유한지 여부를 확인합니다.
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public bool HasColumn(int index)
            {
                // Membership is tested by DisplayIndex. After columns are reordered, a band
                // follows the columns' current screen positions.
                bool _hasColumn = false;
                foreach (DataGridViewColumn _column in Columns)
                {
                    if (_column.DisplayIndex == index)
                    {
                        _hasColumn = true;
                        break;
                    }
                }
                return _hasColumn;
            }
        }

        #endregion

        #region Component Members

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion Component Members
    }
}
