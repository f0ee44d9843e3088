/*
 * Shows an exception and lets the user turn it into a report with a description, an email address
 * and attached file paths. The caller sets ErrorException, and the Shown handler copies its
 * message and full text into two read-only boxes. The report button first swaps the error panel
 * for the cause panel. Its second click passes everything to ErrorCallerForm.ErrorReport and
 * closes the form. The attach button and the context menu's remove item maintain the file list,
 * and each refreshes the count in the column header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using IXVIVEX.Common;
using IXVIVEX.International;

namespace IXVIVEX.Windows
{
	/// <summary>
	/// ErrorReport에 대한 요약 설명입니다.
	/// </summary>
	public partial class ErrorReport : BaseForm
	{
		/// <summary>
		/// False means the details are hidden, which matches the zero height set in
		/// ErrorReport_Load.
		/// </summary>
		private bool _toggleShowDetail = false;
		private System.ComponentModel.IContainer components;
		private IXVIVEX.Windows.Controls.Panel panel1;
		private IXVIVEX.Windows.Controls.Button _btnReport;
		private IXVIVEX.Windows.Controls.RichTextBox _txtMessage;
		private IXVIVEX.Windows.Controls.Panel _pnlMessage;
		private IXVIVEX.Windows.Controls.GroupBox _grpMessage;
		private IXVIVEX.Windows.Controls.LinkLabel _lblDetail;
		private System.Windows.Forms.Splitter splitter2;
		private IXVIVEX.Windows.Controls.GroupBox _grpDetail;
		private IXVIVEX.Windows.Controls.RichTextBox _txtDetail;
		private IXVIVEX.Windows.Controls.Panel _pnlDetail;
		private IXVIVEX.Windows.Controls.Button _btnCancel;
		private IXVIVEX.Windows.Controls.Panel _pnlErrorInfo;
		private IXVIVEX.Windows.Controls.Panel _pnlCauseInfo;
		private IXVIVEX.Windows.Controls.Panel _pnlAttachedFiles;
		private IXVIVEX.Windows.Controls.Panel _panlCause;
		private IXVIVEX.Windows.Controls.GroupBox _grpCause;
		private IXVIVEX.Windows.Controls.GroupBox _grpAttachedFiles;
		private IXVIVEX.Windows.Controls.TextBox _txtCause;
		private IXVIVEX.Windows.Controls.ListView _lvAttachedFiles;
		private System.Windows.Forms.ColumnHeader _files;
		private IXVIVEX.Windows.Controls.Button _btnAttachFiles;
		private System.Windows.Forms.OpenFileDialog _ofdAttachFiles;
		private System.Windows.Forms.ContextMenuStrip _cmsAttachFiles;
		private System.Windows.Forms.ToolStripMenuItem 제거ToolStripMenuItem;
		private IXVIVEX.Windows.Controls.Panel panel2;
		private IXVIVEX.Windows.Controls.Label label1;
		private IXVIVEX.Windows.Controls.TextBox _txtEmailAddress;

        /// <summary>
        /// This is read only in ErrorReport_Shown, so a value set after the form appears never
        /// reaches the text boxes. If it is null, both boxes stay empty and null is still passed on
        /// when the report is sent.
        /// </summary>
        public Exception ErrorException { get; set; }

		public ErrorReport()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			DoNotMaximize = true;
		}

		#region Development Code

		#region Provide to form control events....
		
		private void ErrorReport_Load(object sender, System.EventArgs e)
		{
			// The designer gives this panel a height of 72, so without this line the details would
			// be visible at first.
			_pnlDetail.Height = 0;
			// _btnReport_Click tests this flag to choose its branch, so it must start false for
			// the first click to open the report view.
			_pnlCauseInfo.Visible = false;

			// The single column fills the list minus 10 pixels, for example 476 becomes 466.
			_files.Width = _lvAttachedFiles.Width - 10;
		}

		private void ErrorReport_Shown(object sender, System.EventArgs e)
		{
			// 전달받은 오류의 메시지와 상세 내용을 표시한다.
			if (ErrorException != null)
			{
				_txtMessage.Text = ErrorException.Message;
				// Exception.ToString adds the type name and stack trace to the message, which is
				// why the detail box holds more than the message box.
				_txtDetail.Text = ErrorException.ToString();
			}
		}

		private void _btnReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The same button does two jobs. The first click swaps the error view for the
				// report view, and the second click sends the report.
				if (!_pnlCauseInfo.Visible)
				{
					_pnlCauseInfo.Visible = true;
					// Both panels dock to fill the same area. Hiding the error panel leaves the
					// cause panel alone on screen, and the detail link is hidden because it only
					// resizes the error panel.
					_pnlErrorInfo.Visible = false;
					_lblDetail.Visible = false;
					_txtCause.Focus();
				}
				else
				{
                    // These stay disabled while the report is sent, so a second click cannot send
                    // the report twice. If the call below throws, the message box shows and they are
                    // enabled again, so the user can retry or cancel.
                    _btnReport.Enabled = _btnCancel.Enabled = _txtCause.Enabled = _lvAttachedFiles.Enabled = _btnAttachFiles.Enabled = false;

					// 현재 첨부된 파일들의 리스트를 구한다.
					List<string> files = _lvAttachedFiles.Items.Cast<ListViewItem>().Select(s => s.Text).ToList();

					// 오류 발생 이벤트
					ErrorCallerForm.ErrorReport(this, new ErrorReportEventArgs(this.ErrorException, _txtEmailAddress.Text, _txtCause.Text, files));
					// The form closes only after ErrorReport returns without throwing.
					this.Close();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
				_btnReport.Enabled = _btnCancel.Enabled = _txtCause.Enabled = _lvAttachedFiles.Enabled = _btnAttachFiles.Enabled = true;
			}
		}

		private void _btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void _lblDetail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Both lines read the old toggle value before it flips: false expands the panel to
			// 250, true collapses it to 0.
			_pnlDetail.Height = (!_toggleShowDetail ? 250 : 0);
			_lblDetail.Text = (!_toggleShowDetail ? "숨기기" : "자세히 보기");
			_toggleShowDetail = !_toggleShowDetail;
		}

		private void _btnAttachFiles_Click(object sender, System.EventArgs e)
		{
			DialogResult result = _ofdAttachFiles.ShowDialog();
			// A cancelled dialog leaves the list and the header text unchanged.
			if (result == DialogResult.OK)
			{
				foreach (string file in _ofdAttachFiles.FileNames)
				{
					// Paths that are already listed are skipped. The string comparison is exact,
					// so paths that differ only in letter case both get added.
					if (_lvAttachedFiles.Items.Cast<ListViewItem>().Where<ListViewItem>(w => w.Text == file).ToArray().Length == 0)
						_lvAttachedFiles.Items.Add(file);
				}

				// The header text is replaced by a count formatted with N0. For example, 3 files
				// show as 3 and 1234 would show as 1,234.
				_files.Text = string.Format("첨부파일 : {0:N0}개", _lvAttachedFiles.Items.Count);
			}
		}

		private void 제거ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// ToArray takes a copy of the selection first, because removing items while
				// walking the live Items collection would break the enumeration.
				foreach (ListViewItem item in _lvAttachedFiles.Items.Cast<ListViewItem>().Where<ListViewItem>(w=>w.Selected).ToArray())
				{
					_lvAttachedFiles.Items.Remove(item);
				}

				// If nothing was selected, no item is removed and the header shows the same count
				// again.
				_files.Text = string.Format("첨부파일 : {0:N0}개", _lvAttachedFiles.Items.Count);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		#endregion

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			// components holds the context menu strip created in InitializeComponent, so it is
			// disposed here along with the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer Code

		/// <summary>
		/// Windows Form 디자이너 지원에 필요한 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorReport));
			this.panel1 = new IXVIVEX.Windows.Controls.Panel();
			this._btnCancel = new IXVIVEX.Windows.Controls.Button();
			this._lblDetail = new IXVIVEX.Windows.Controls.LinkLabel();
			this._btnReport = new IXVIVEX.Windows.Controls.Button();
			this._txtMessage = new IXVIVEX.Windows.Controls.RichTextBox();
			this._pnlMessage = new IXVIVEX.Windows.Controls.Panel();
			this._grpMessage = new IXVIVEX.Windows.Controls.GroupBox();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this._grpDetail = new IXVIVEX.Windows.Controls.GroupBox();
			this._txtDetail = new IXVIVEX.Windows.Controls.RichTextBox();
			this._pnlDetail = new IXVIVEX.Windows.Controls.Panel();
			this._pnlErrorInfo = new IXVIVEX.Windows.Controls.Panel();
			this._pnlCauseInfo = new IXVIVEX.Windows.Controls.Panel();
			this._panlCause = new IXVIVEX.Windows.Controls.Panel();
			this._grpCause = new IXVIVEX.Windows.Controls.GroupBox();
			this._txtCause = new IXVIVEX.Windows.Controls.TextBox();
			this.panel2 = new IXVIVEX.Windows.Controls.Panel();
			this.label1 = new IXVIVEX.Windows.Controls.Label();
			this._txtEmailAddress = new IXVIVEX.Windows.Controls.TextBox();
			this._pnlAttachedFiles = new IXVIVEX.Windows.Controls.Panel();
			this._grpAttachedFiles = new IXVIVEX.Windows.Controls.GroupBox();
			this._lvAttachedFiles = new IXVIVEX.Windows.Controls.ListView();
			this._files = new System.Windows.Forms.ColumnHeader();
			this._cmsAttachFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.제거ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._btnAttachFiles = new IXVIVEX.Windows.Controls.Button();
			this._ofdAttachFiles = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this._pnlMessage.SuspendLayout();
			this._grpMessage.SuspendLayout();
			this._grpDetail.SuspendLayout();
			this._pnlDetail.SuspendLayout();
			this._pnlErrorInfo.SuspendLayout();
			this._pnlCauseInfo.SuspendLayout();
			this._panlCause.SuspendLayout();
			this._grpCause.SuspendLayout();
			this.panel2.SuspendLayout();
			this._pnlAttachedFiles.SuspendLayout();
			this._grpAttachedFiles.SuspendLayout();
			this._cmsAttachFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._btnCancel);
			this.panel1.Controls.Add(this._lblDetail);
			this.panel1.Controls.Add(this._btnReport);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 331);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(584, 30);
			this.panel1.TabIndex = 3;
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnCancel.Location = new System.Drawing.Point(518, 3);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Reserved = "취 소";
			this._btnCancel.Size = new System.Drawing.Size(56, 23);
			this._btnCancel.TabIndex = 110;
			this._btnCancel.Text = "취 소";
			this._btnCancel.UseVisualStyleBackColor = true;
			this._btnCancel.ValidationGroup = null;
			this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
			// 
			// _lblDetail
			// 
			this._lblDetail.AutoSize = true;
			this._lblDetail.Location = new System.Drawing.Point(13, 8);
			this._lblDetail.Name = "_lblDetail";
			this._lblDetail.Size = new System.Drawing.Size(65, 13);
			this._lblDetail.TabIndex = 2;
			this._lblDetail.TabStop = true;
			this._lblDetail.Text = "자세히 보기";
			this._lblDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblDetail_LinkClicked);
			// 
			// _btnReport
			// 
			this._btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnReport.Location = new System.Drawing.Point(404, 3);
			this._btnReport.Name = "_btnReport";
			this._btnReport.Reserved = "오류 보고하기";
			this._btnReport.Size = new System.Drawing.Size(108, 23);
			this._btnReport.TabIndex = 100;
			this._btnReport.Text = "오류 보고하기";
			this._btnReport.UseVisualStyleBackColor = true;
			this._btnReport.ValidationGroup = null;
			this._btnReport.Click += new System.EventHandler(this._btnReport_Click);
			// 
			// _txtMessage
			// 
			this._txtMessage.BackColor = System.Drawing.Color.White;
			this._txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._txtMessage.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this._txtMessage.Location = new System.Drawing.Point(3, 16);
			this._txtMessage.Name = "_txtMessage";
			this._txtMessage.ReadOnly = true;
			this._txtMessage.Size = new System.Drawing.Size(558, 230);
			this._txtMessage.TabIndex = 4;
			this._txtMessage.Text = "";
			this._txtMessage.WordWrap = false;
			// 
			// _pnlMessage
			// 
			this._pnlMessage.Controls.Add(this._grpMessage);
			this._pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlMessage.Location = new System.Drawing.Point(0, 0);
			this._pnlMessage.Name = "_pnlMessage";
			this._pnlMessage.Padding = new System.Windows.Forms.Padding(10, 5, 10, 2);
			this._pnlMessage.Size = new System.Drawing.Size(584, 256);
			this._pnlMessage.TabIndex = 5;
			// 
			// _grpMessage
			// 
			this._grpMessage.Controls.Add(this._txtMessage);
			this._grpMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpMessage.Location = new System.Drawing.Point(10, 5);
			this._grpMessage.Name = "_grpMessage";
			this._grpMessage.Size = new System.Drawing.Size(564, 249);
			this._grpMessage.TabIndex = 0;
			this._grpMessage.TabStop = false;
			this._grpMessage.Text = "Message";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 328);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(584, 3);
			this.splitter2.TabIndex = 10;
			this.splitter2.TabStop = false;
			// 
			// _grpDetail
			// 
			this._grpDetail.Controls.Add(this._txtDetail);
			this._grpDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpDetail.Location = new System.Drawing.Point(10, 2);
			this._grpDetail.Name = "_grpDetail";
			this._grpDetail.Size = new System.Drawing.Size(564, 68);
			this._grpDetail.TabIndex = 0;
			this._grpDetail.TabStop = false;
			this._grpDetail.Text = "Detail";
			// 
			// _txtDetail
			// 
			this._txtDetail.BackColor = System.Drawing.Color.White;
			this._txtDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this._txtDetail.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this._txtDetail.Location = new System.Drawing.Point(3, 16);
			this._txtDetail.Name = "_txtDetail";
			this._txtDetail.ReadOnly = true;
			this._txtDetail.Size = new System.Drawing.Size(558, 49);
			this._txtDetail.TabIndex = 5;
			this._txtDetail.Text = "";
			this._txtDetail.WordWrap = false;
			// 
			// _pnlDetail
			// 
			this._pnlDetail.Controls.Add(this._grpDetail);
			this._pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._pnlDetail.Location = new System.Drawing.Point(0, 256);
			this._pnlDetail.Name = "_pnlDetail";
			this._pnlDetail.Padding = new System.Windows.Forms.Padding(10, 2, 10, 2);
			this._pnlDetail.Size = new System.Drawing.Size(584, 72);
			this._pnlDetail.TabIndex = 7;
			// 
			// _pnlErrorInfo
			// 
			this._pnlErrorInfo.Controls.Add(this._pnlMessage);
			this._pnlErrorInfo.Controls.Add(this._pnlDetail);
			this._pnlErrorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlErrorInfo.Location = new System.Drawing.Point(0, 0);
			this._pnlErrorInfo.Name = "_pnlErrorInfo";
			this._pnlErrorInfo.Padding = new System.Windows.Forms.Padding(0);
			this._pnlErrorInfo.Size = new System.Drawing.Size(584, 328);
			this._pnlErrorInfo.TabIndex = 11;
			// 
			// _pnlCauseInfo
			// 
			this._pnlCauseInfo.Controls.Add(this._panlCause);
			this._pnlCauseInfo.Controls.Add(this._pnlAttachedFiles);
			this._pnlCauseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlCauseInfo.Location = new System.Drawing.Point(0, 0);
			this._pnlCauseInfo.Name = "_pnlCauseInfo";
			this._pnlCauseInfo.Padding = new System.Windows.Forms.Padding(0);
			this._pnlCauseInfo.Size = new System.Drawing.Size(584, 328);
			this._pnlCauseInfo.TabIndex = 12;
			// 
			// _panlCause
			// 
			this._panlCause.Controls.Add(this._grpCause);
			this._panlCause.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panlCause.Location = new System.Drawing.Point(0, 0);
			this._panlCause.Name = "_panlCause";
			this._panlCause.Padding = new System.Windows.Forms.Padding(10, 5, 10, 2);
			this._panlCause.Size = new System.Drawing.Size(584, 202);
			this._panlCause.TabIndex = 0;
			// 
			// _grpCause
			// 
			this._grpCause.Controls.Add(this._txtCause);
			this._grpCause.Controls.Add(this.panel2);
			this._grpCause.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpCause.Location = new System.Drawing.Point(10, 5);
			this._grpCause.Name = "_grpCause";
			this._grpCause.Size = new System.Drawing.Size(564, 195);
			this._grpCause.TabIndex = 0;
			this._grpCause.TabStop = false;
			this._grpCause.Text = "작업 처리 정보";
			// 
			// _txtCause
			// 
			this._txtCause.Dock = System.Windows.Forms.DockStyle.Fill;
			this._txtCause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this._txtCause.Location = new System.Drawing.Point(3, 42);
			this._txtCause.Multiline = true;
			this._txtCause.Name = "_txtCause";
			this._txtCause.Size = new System.Drawing.Size(558, 150);
			this._txtCause.TabIndex = 20;
			this._txtCause.ValidationGroup = null;
			this._txtCause.WaterMarkColor = System.Drawing.Color.Silver;
			this._txtCause.WaterMarkText = "오류가 발생하게된 작업 처리 절차를 상세하게 설명해 주세요.\r\n단순히 어떤 작업을 했다 정도로는 오류를 추적하는" +
    "데 애로사항이 있습니다.\r\n작업 절차를 순서에 따라서 상세하게 기술해 주세요.";
			this._txtCause.WordWrap = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this._txtEmailAddress);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 16);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(0);
			this.panel2.Size = new System.Drawing.Size(558, 26);
			this.panel2.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "이메일 주소";
			// 
			// _txtEmailAddress
			// 
			this._txtEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this._txtEmailAddress.Location = new System.Drawing.Point(79, 3);
			this._txtEmailAddress.Name = "_txtEmailAddress";
			this._txtEmailAddress.Size = new System.Drawing.Size(479, 20);
			this._txtEmailAddress.TabIndex = 10;
			this._txtEmailAddress.ValidationGroup = null;
			this._txtEmailAddress.WaterMarkColor = System.Drawing.Color.Silver;
			this._txtEmailAddress.WaterMarkText = "처리 결과를 이메일로 회신 받으실 수 있습니다.";
			// 
			// _pnlAttachedFiles
			// 
			this._pnlAttachedFiles.Controls.Add(this._grpAttachedFiles);
			this._pnlAttachedFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._pnlAttachedFiles.Location = new System.Drawing.Point(0, 202);
			this._pnlAttachedFiles.Name = "_pnlAttachedFiles";
			this._pnlAttachedFiles.Padding = new System.Windows.Forms.Padding(10, 2, 10, 2);
			this._pnlAttachedFiles.Size = new System.Drawing.Size(584, 126);
			this._pnlAttachedFiles.TabIndex = 1;
			// 
			// _grpAttachedFiles
			// 
			this._grpAttachedFiles.Controls.Add(this._lvAttachedFiles);
			this._grpAttachedFiles.Controls.Add(this._btnAttachFiles);
			this._grpAttachedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpAttachedFiles.Location = new System.Drawing.Point(10, 2);
			this._grpAttachedFiles.Name = "_grpAttachedFiles";
			this._grpAttachedFiles.Size = new System.Drawing.Size(564, 122);
			this._grpAttachedFiles.TabIndex = 0;
			this._grpAttachedFiles.TabStop = false;
			this._grpAttachedFiles.Text = "오류 발생 파일들을 첨부해 주시면, 처리하는데에 도움에 됩니다.";
			// 
			// _lvAttachedFiles
			// 
			this._lvAttachedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._files});
			this._lvAttachedFiles.ContextMenuStrip = this._cmsAttachFiles;
			this._lvAttachedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lvAttachedFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._lvAttachedFiles.Location = new System.Drawing.Point(3, 16);
			this._lvAttachedFiles.Name = "_lvAttachedFiles";
			this._lvAttachedFiles.Size = new System.Drawing.Size(476, 103);
			this._lvAttachedFiles.TabIndex = 0;
			this._lvAttachedFiles.UseCompatibleStateImageBehavior = false;
			this._lvAttachedFiles.View = System.Windows.Forms.View.Details;
			// 
			// _files
			// 
			this._files.Text = "첨부파일";
			this._files.Width = 122;
			// 
			// _cmsAttachFiles
			// 
			this._cmsAttachFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.제거ToolStripMenuItem});
			this._cmsAttachFiles.Name = "_cmsAttachFiles";
			this._cmsAttachFiles.Size = new System.Drawing.Size(99, 26);
			// 
			// 제거ToolStripMenuItem
			// 
			this.제거ToolStripMenuItem.Name = "제거ToolStripMenuItem";
			this.제거ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
			this.제거ToolStripMenuItem.Text = "제거";
			this.제거ToolStripMenuItem.Click += new System.EventHandler(this.제거ToolStripMenuItem_Click);
			// 
			// _btnAttachFiles
			// 
			this._btnAttachFiles.Dock = System.Windows.Forms.DockStyle.Right;
			this._btnAttachFiles.Location = new System.Drawing.Point(479, 16);
			this._btnAttachFiles.Name = "_btnAttachFiles";
			this._btnAttachFiles.Reserved = "파일첨부";
			this._btnAttachFiles.Size = new System.Drawing.Size(82, 103);
			this._btnAttachFiles.TabIndex = 30;
			this._btnAttachFiles.Text = "파일첨부";
			this._btnAttachFiles.UseVisualStyleBackColor = true;
			this._btnAttachFiles.ValidationGroup = null;
			this._btnAttachFiles.Click += new System.EventHandler(this._btnAttachFiles_Click);
			// 
			// _ofdAttachFiles
			// 
			this._ofdAttachFiles.Filter = "All Files|*.*";
			this._ofdAttachFiles.Multiselect = true;
			this._ofdAttachFiles.RestoreDirectory = true;
			this._ofdAttachFiles.Title = "오류 파일 찾기";
			// 
			// ErrorReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 361);
			this.Controls.Add(this._pnlCauseInfo);
			this.Controls.Add(this._pnlErrorInfo);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "오류 보고 창";
			this.Load += new System.EventHandler(this.ErrorReport_Load);
			this.Shown += new System.EventHandler(this.ErrorReport_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this._pnlMessage.ResumeLayout(false);
			this._grpMessage.ResumeLayout(false);
			this._grpDetail.ResumeLayout(false);
			this._pnlDetail.ResumeLayout(false);
			this._pnlErrorInfo.ResumeLayout(false);
			this._pnlCauseInfo.ResumeLayout(false);
			this._panlCause.ResumeLayout(false);
			this._grpCause.ResumeLayout(false);
			this._grpCause.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this._pnlAttachedFiles.ResumeLayout(false);
			this._grpAttachedFiles.ResumeLayout(false);
			this._cmsAttachFiles.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
