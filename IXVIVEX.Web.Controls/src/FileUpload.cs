/*
 * Renders a file table for picking, uploading and downloading files, and hosts the AjaxPro
 * endpoints its client script calls. CreateChildControls builds the header, body and footer rows
 * through CreateFileUploadRow. It then registers a startup script whose settings carry limits,
 * paths and options, with paths and the limit token passed through ConvertNormalToBase64. Data
 * binding adds one row per item and a download list kept in ViewState. Each upload makes one
 * AjaxFileUploadPrepare call, which checks limits and records the file in session or the database,
 * then one AjaxFileUploadStartUpload call per chunk. The download and viewer endpoints decode the
 * same strings with ConvertBase64ToNormal.
 */
using AjaxPro;
using IXVIVEX.Common.Models.FileUpload;
using IXVIVEX.Common.Models.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// 지정된 항목에 대하여 파일 업로드 기능을 제공합니다.
    /// </summary>
    [ToolboxData("<{0}:FileUpload runat=\"server\"></{0}:FileUpload>")]
    [DefaultProperty("ClientEvents")]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [Designer(typeof(FileUploadDesigner))]
    public class FileUpload : CompositeDataBoundControl
    {
        /// <summary>
        /// A new DacLibrary is created for each database-mode step of the upload endpoints. This
        /// field only carries that instance from the DataBaseType check to the call that follows
        /// it, so it holds no state between requests.
        /// </summary>
        private IXVIVEX.Common.Database.DacLibrary _dacLib;
        /// <summary>
        /// Backing field for IxvivexAgentSetup, created lazily by its getter; the parameterless
        /// CreateChildControls reads its page URL, size and setup message into the client settings
        /// object.
        /// </summary>
        private IxvivexAgentSetup bAgentSetup;

        /// <summary>
        /// One serializer serves the whole instance. It serializes the result objects returned by
        /// every Ajax endpoint, the Limit object inside the client token and each DownloadFile
        /// embedded in a row link. It also deserializes the limit token, the download lists and the
        /// single files that the client sends back.
        /// </summary>
        private readonly JavaScriptSerializer _js = new JavaScriptSerializer();
        private FileUploadButtons _fuButtons;
        private FileUploadClientEvents _fucEvents;
        private FileUploadColor fColor;
        private FileUploadFields _dataFields;
        /// <summary>
        /// Summary text for the footer's file-info box. Only the data-bound CreateChildControls
        /// sets it, and it must be set before the footer row is built, otherwise the box renders
        /// empty.
        /// </summary>
        private string _downloadFilesSumInfo = string.Empty;
        private DocumentViewerProperties _dvProperties;
        private DownloadManagerProperties _dmProperties;

        private FileUploadLimits _fuLimits;
        /// <summary>
        /// Cached reference to _table.Rows, filled on the first read of the Rows property.
        /// </summary>
        private TableRowCollection _rows;
        private FileUploadServerFolder fServerFolder;
        /// <summary>
        /// The single table that holds every rendered row; both CreateChildControls overloads clear
        /// Controls and then add this table as the only child.
        /// </summary>
        private Table _table = new Table();
        /// <summary>
        /// Hidden text box placed in the header cell. Client script writes a JSON list of uploaded
        /// files into it, and on a postback the header branch of CreateFileUploadRow reads that
        /// posted value back into UploadFiles.
        /// </summary>
        private System.Web.UI.WebControls.TextBox _hiddenTextbox = new System.Web.UI.WebControls.TextBox();

        /// <summary>
        /// IXVIVEX.Web.Controls.FileUpload 클래스의 새로운 인스턴스를 초기화 합니다.
        /// </summary>
        public FileUpload()
        {
            // Applies each DefaultValueAttribute as the starting value, so the auto-properties
            // begin with their declared defaults instead of false, zero or null. For example,
            // UseIxvivexAgent starts as true and Message as an empty string. Properties with no
            // such attribute, such as Color and Height, are left untouched by this loop.
            var properties = TypeDescriptor.GetProperties(this);

            foreach (PropertyDescriptor propertyDescriptor in properties)
            {
                var attributes = (DefaultValueAttribute)propertyDescriptor.Attributes[typeof(DefaultValueAttribute)];

                if (attributes != null)
                {
                    // SetValue goes through each property's own setter, so for the settings-object
                    // properties the lazy getters are bypassed and the field receives whatever
                    // value the attribute holds.
                    propertyDescriptor.SetValue(this, attributes.Value);
                }
            }
        }

        /// <summary> 바나나 에이전트 설치 페이지의 각종 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(IxvivexAgentSetup), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("FileUpload의 바나나 에이전트 설치 페이지 속성을 가져오거나 저장합니다.")]
        public IxvivexAgentSetup IxvivexAgentSetup
        {
            get
            {
                // Each settings object is created on first read, so markup inner properties and
                // code can set its members without a null check. The setter replaces the whole
                // object, and every lazy property below follows this same pattern.
                if (this.bAgentSetup == null)
                {
                    this.bAgentSetup = new IxvivexAgentSetup();
                }

                return this.bAgentSetup;
            }

            set
            {
                this.bAgentSetup = value;
            }
        }

        /// <summary> 버튼 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(FileUploadButtons), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("각종 버튼 속성을 가져오거나 저장합니다.")]
        public FileUploadButtons Buttons
        {
            get
            {
                if (this._fuButtons == null)
                {
                    this._fuButtons = new FileUploadButtons();
                }

                return this._fuButtons;
            }

            set
            {
                this._fuButtons = value;
            }
        }

        /// <summary>
        /// 기본 클라이언트 ID 뒤에 "_table"을 붙인 값을 반환합니다.
        /// </summary>
        public override string ClientID
        {
            get
            {
                // The suffix separates the table's ID and the JavaScript variable name in the
                // startup script from the control's base ID. For a base ClientID of FileUpload1,
                // both become FileUpload1_table. Every button ID, the hidden text box ID and each
                // row icon ID are also built from this value, so changing the suffix changes all
                // of them.
                return base.ClientID + "_table";
            }
        }

        /// <summary>
        /// 클라이언트 측 이벤트 핸들러를 가져오거나 저장합니다.
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(FileUploadClientEvents), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("ClientEvents 속성을 가져오거나 저장합니다.")]
        public FileUploadClientEvents ClientEvents
        {
            get
            {
                if (this._fucEvents == null)
                {
                    this._fucEvents = new FileUploadClientEvents();
                }

                return this._fucEvents;
            }

            set
            {
                this._fucEvents = value;
            }
        }

        /// <summary> 지정된 부분의 색상 관련 속성
        /// </summary>
        [ReadOnly(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("FileUpload의 각종 색상 속성을 가져오거나 저장합니다.")]
        public FileUploadColor Color
        {
            get
            {
                if (this.fColor == null)
                {
                    this.fColor = new FileUploadColor();
                }

                return this.fColor;
            }

            set
            {
                this.fColor = value;
            }
        }

        /// <summary> 데이터 필드 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(FileUploadFields), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("데이터필드의 속성을 가져오거나 저장합니다.")]
        public FileUploadFields DataField
        {
            get
            {
                if (this._dataFields == null)
                {
                    this._dataFields = new FileUploadFields();
                }

                return this._dataFields;
            }

            set
            {
                this._dataFields = value;
            }
        }

        /// <summary> 도큐먼트 뷰어 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(DocumentViewerProperties), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("DocumentViewer 속성을 가져오거나 저장합니다.")]
        public DocumentViewerProperties DocumentViewer
        {
            get
            {
                if (this._dvProperties == null)
                {
                    this._dvProperties = new DocumentViewerProperties();
                }

                return this._dvProperties;
            }

            set
            {
                this._dvProperties = value;
            }
        }

        /// <summary> 다운로드 매니저 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(DownloadManagerProperties), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("DownloadManager 속성을 가져오거나 저장합니다.")]
        public DownloadManagerProperties DownloadManager
        {
            get
            {
                if (this._dmProperties == null)
                {
                    this._dmProperties = new DownloadManagerProperties();
                }

                return this._dmProperties;
            }

            set
            {
                this._dmProperties = value;
            }
        }

        /// <summary> 서버에 저장할 파일명의 파일명 형태
        /// </summary>
        [DefaultValue(typeof(FileNameFormat), "Guid_FileName"), Category("IXVIVEX Framework"), Description("서버에 저장할 파일명의 형태를 지정합니다. Guid_FileName은 \"4c41f87d-0ae0-41cf-a475-bfe20e44bb65_debian-8.1.0-amd64-DVD-2.iso\"의 형태로 저장되며, FileName_Guid은 \"debian-8.1.0-amd64-DVD-2_4c41f87d-0ae0-41cf-a475-bfe20e44bb65.iso\"의 형태로 저장됩니다.")]
        public FileNameFormat FileNameFormat { get; set; }

        /// <summary> 각종 제한 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(FileUploadLimits), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("각종 용량, 갯수 및 확장자 등의 제한 속성을 가져오거나 저장합니다.")]
        public FileUploadLimits Limit
        {
            get
            {
                if (this._fuLimits == null)
                {
                    this._fuLimits = new FileUploadLimits();
                }

                return this._fuLimits;
            }

            set
            {
                this._fuLimits = value;
            }
        }

        /// <summary> 파일 업로드 전송 큐(Queue) 방법
        /// </summary>
        [DefaultValue(typeof(FileUploadQueueMode), "Database"), Category("IXVIVEX Framework"), Description("파일 업로드 전송 대기모드를 가져오거나 저장합니다. 업로드 할 때 file의 chunk 단위로 나누어 보내게 됩니다.\r\n이때 원 파일의 정보를 임시로 저장할 방법을 설정합니다. 일반적인 경우 웹 서버의 세션으로 처리해도 괜찮습니다만, 세션이 자주 끊어지거나 할 경우에는 SqlServer 모드로 변경해서 사용하시기 바랍니다.\r\nSqlServer 모드일 경우에는 특정 테이블과 프로시저가 필요합니다.")]
        public FileUploadQueueMode FileUploadQueueMode { get; set; }

        /// <summary> 개별 파일 클릭 방법
        /// </summary>
        [DefaultValue(typeof(IndividualFileClickMode), "DocumentViewer"), Category("IXVIVEX Framework"), Description("개별 파일 링크 클릭 시, 처리할 액션 모드를 가져오거나 저장합니다.\r\nDocumentViewer: 도큐먼트 뷰어를 바로 실행합니다.\r\nDownloadManager: 다운로드 매니저를 통하여 파일을 다운로드 합니다.\r\n단, 이 enum은 UseIxvivexAgent가 false일 경우에는 동작하지 않습니다.")]
        public IndividualFileClickMode IndividualFileClickMode { get; set; }

        /// <summary>
        /// Hidden from the property grid. The getter passes the base value through unchanged, and
        /// no height is copied onto the table anywhere in this control.
        /// </summary>
        [Browsable(false)]
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
        }

        /// <summary> 도큐먼트 뷰어 및 다운로드 매니저에 전달할 대표 메시지
        /// </summary>
        [DefaultValue(typeof(string), ""), Category("IXVIVEX Framework"), Description("도큐먼트 뷰어 혹은 다운로드 매니저에 전달할 추가 메시지(Message)를 가져오거나 저장합니다.")]
        public string Message { get; set; }

        /// <summary>
        /// Rows added through this collection go straight into _table, because the cached reference
        /// is the table's own row collection and not a copy.
        /// </summary>
        [Browsable(false)]
        public virtual TableRowCollection Rows
        {
            get
            {
                if (this._rows == null)
                {
                    this._rows = this._table.Rows;
                }

                return this._rows;
            }
        }

        /// <summary> 서버 폴더 관련 속성
        /// </summary>
        [ReadOnly(true), DefaultValue(typeof(FileUploadServerFolder), ""), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("IXVIVEX Framework"), Description("FileUpload의 서버 폴더 속성을 가져오거나 저장합니다.")]
        public FileUploadServerFolder ServerFolder
        {
            get
            {
                if (this.fServerFolder == null)
                {
                    this.fServerFolder = new FileUploadServerFolder();
                }

                return this.fServerFolder;
            }

            set
            {
                this.fServerFolder = value;
            }
        }

        private string ServerUrl
        {
            get
            {
                string scheme = HttpContext.Current.Request.IsSecureConnection ? "https" : "http";
                // SERVER_NAME and SERVER_PORT come from the request's server variables, so the
                // host is the name the request was served under.
                return string.Format("{0}://{1}{2}", scheme, HttpContext.Current.Request.ServerVariables["SERVER_NAME"], HttpContext.Current.Request.ServerVariables["SERVER_PORT"] != (scheme == "https" ? "443" : "80") ? ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"] : "");
            }
        }

        /// <summary>
        /// Filled only on a postback that rebuilds the rows without data binding, from the JSON the
        /// client wrote into the hidden text box; in every other case it keeps whatever value it
        /// had, null by default.
        /// </summary>
        [Category("IXVIVEX Framework"), ToolboxItem(false), Browsable(false)]
        public List<UploadFile> UploadFiles { get; set; }

        /// <summary>
        /// 바나나 에이전트 사용 유무
        /// </summary>
        [DefaultValue(typeof(bool), "true"), Category("IXVIVEX Framework"), Description("바나나 에이전트를 사용할지 여부를 가져오거나 저장합니다. 바나나 에이전트를 사용하지 않으면, 다운로드 버튼 클릭 시 선택된 파일들이 zip으로 압축되어서 다운로드 됩니다. 또한, 개별 파일의 링크를 클릭 시 웹 브라우저를 통해서 다운로드 됩니다.")]
        public bool UseIxvivexAgent { get; set; }

        /// <summary>
        /// IXVIVEX.Web.Controls.FileUpload의 넓이를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"), Description("FileUpload의 넓이를 가져오거나 저장합니다.")]
        public override Unit Width
        {
            // The parameterless CreateChildControls copies this width onto the table; the
            // data-bound overload does not set the table width.
            get
            {
                return base.Width;
            }

            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// 이 개체에서 하나의 테이블 행 및 열로 이루어진 요약을 렌더링합니다.
        /// </summary>
        protected override void CreateChildControls()
        {
            // The base call runs first; when the control is not visible, nothing below is built
            // and no script or stylesheet is registered.
            base.CreateChildControls();

            if (this.Visible == true)
            {
                // Clearing first keeps _table from being added a second time when child controls
                // are recreated.
                this.Controls.Clear();

                // Static mode makes the table's client id exactly ClientID, which the startup
                // script selects with $("#id") and also uses as its variable name.
                this._table.ClientIDMode = ClientIDMode.Static;
                this._table.ID = ClientID;
                this._table.CssClass = "bnn-UploadTable";
                this._table.Width = Width;
                this.Controls.Add(_table);

                // A colour is written as an inline style only when it differs from a fixed default
                // value, so unchanged settings leave styling to the stylesheet. The same
                // comparison pattern repeats for every colour setting below.
                if (this.Color.Top != "#ffa629".ToColor())
                {
                    this._table.Style.Add("border-top", string.Format("2px solid {0}", this.Color.Top.ToHex()));
                }

                // The empty layout of header, drop area and footer is built only when no header
                // row exists yet, so a table already filled by data binding keeps its rows.
                if (Rows.Cast<TableRow>().Where(w => w.RowType == DataControlRowType.Header).ToArray().Length == 0)
                {
                    // Initialize header
                    TableHeaderRow headerRow = new TableHeaderRow();
                    Rows.Add(headerRow);
                    // Index -1 and a null item mark rows not bound to data. Passing dataBinding as
                    // false selects the editable classes for checkboxes and buttons.
                    CreateFileUploadRow(headerRow, -1, null, DataControlRowType.Header, false);

                    TableRow dataRow = new TableRow();
                    Rows.Add(dataRow);
                    // The EmptyDataRow branch produces the single drop-area cell spanning all five
                    // columns.
                    CreateFileUploadRow(dataRow, -1, null, DataControlRowType.EmptyDataRow, false);

                    // Initialize footer
                    TableFooterRow footerRow = new TableFooterRow();
                    Rows.Add(footerRow);
                    CreateFileUploadRow(footerRow, -1, null, DataControlRowType.Footer, false);
                }

                ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.Resources.Scripts.Common.min.js", ResourceType.JavaScript, false);
                ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.FileUpload.FileUpload.min.js", ResourceType.JavaScript, false);
                ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.FileUpload.FileUpload.css", ResourceType.Css, false);

                // The settings object is assembled by hand as a JavaScript object literal, not
                // strict JSON. Keys are unquoted and strings use single quotes, so any value
                // written here without encoding must not contain a single quote or a line break.
                var json = string.Empty;

                json += "{";
                json += "FileUploadQueueMode:'" + this.FileUploadQueueMode.ToString() + "'";
                json += ",Limit:{";
                // Limit counts and lengths are written as plain numbers, and the unit enums by
                // their names, for the client script to apply before sending files.
                json += "TotalFilesCount:" + this.Limit.TotalFilesCount.ToString();
                json += ",IndividualFileLength:" + this.Limit.IndividualFileLength.ToString();
                json += ",IndividualFileUnit:'" + this.Limit.IndividualFileUnit.ToString() + "'";
                json += ",TotalFilesLength:" + this.Limit.TotalFilesLength.ToString();
                json += ",TotalFilesUnit: '" + this.Limit.TotalFilesUnit.ToString() + "'";

                string permittedExtensions = Limit.PermittedExtensions;
                char[] charSeparators = new char[] { ',', ';' };
                // For example, "jpg; .PNG,,gif" splits on commas and semicolons, drops empty
                // entries and adds a leading dot where missing, giving ['.jpg','.PNG','.gif'].
                // Surrounding spaces are not trimmed and case is kept here, while
                // AjaxFileUploadPrepare lowercases on its side. An empty setting gives [].
                string[] arr = permittedExtensions.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < arr.Length; i++)
                {
                    if (!arr[i].StartsWith("."))
                    {
                        arr[i] = "." + arr[i];
                    }

                    arr[i] = string.Format("'{0}'", arr[i]);
                }

                string newPermittedExtensions = string.Join(",", arr);
                newPermittedExtensions = string.Format("[{0}]", newPermittedExtensions);

                json += ",PermittedExtensions: " + newPermittedExtensions;
                // The token is the whole Limit object serialized and passed through
                // ConvertNormalToBase64. AjaxFileUploadPrepare decodes it to get its limits. It
                // also uses the token string itself as the session key for the running file count
                // and byte total, so every control with identical limits on one session shares a
                // counter.
                json += ",Token:'" + this.ConvertNormalToBase64(_js.Serialize(this.Limit)) + "'";

                json += "}";
                json += ",DownloadManager:{";
                // Booleans are lowercased so that True and False become the JavaScript literals
                // true and false.
                json += "EnableOpenFolderButton:" + this.DownloadManager.EnableOpenFolderButton.ToString().ToLower();
                json += ",EnableChangeFolderButton:" + this.DownloadManager.EnableChangeFolderButton.ToString().ToLower();
                json += ",EnableCancelButton:" + this.DownloadManager.EnableCancelButton.ToString().ToLower();
                json += ",RootFolder:'" + this.DownloadManager.RootFolder.ToString() + "'";
                // Folders and paths go out only as ConvertNormalToBase64 output; the Ajax
                // endpoints receive them back as request fields and call ConvertBase64ToNormal on
                // them.
                json += ",DefaultFolder:'" + this.ConvertNormalToBase64(this.DownloadManager.DefaultFolder) + "'";
                json += "}";
                json += ",DocumentViewer:{";
                json += "EnableOpenButton:" + this.DocumentViewer.EnableOpenButton.ToString().ToLower();
                json += ",EnableSaveButton:" + this.DocumentViewer.EnableSaveButton.ToString().ToLower();
                json += ",EnablePrintButton:" + this.DocumentViewer.EnablePrintButton.ToString().ToLower();
                json += ",EnablePreviousButton:" + this.DocumentViewer.EnablePreviousButton.ToString().ToLower();
                json += ",EnableNextButton:" + this.DocumentViewer.EnableNextButton.ToString().ToLower();
                json += ",EnableScreenRatioComboBox:" + this.DocumentViewer.EnableScreenRatioComboBox.ToString().ToLower();
                json += ",EnableZoomOutButton:" + this.DocumentViewer.EnableZoomOutButton.ToString().ToLower();
                json += ",EnableZoomInButton:" + this.DocumentViewer.EnableZoomInButton.ToString().ToLower();
                json += ",EnableSearchButton:" + this.DocumentViewer.EnableSearchButton.ToString().ToLower();
                json += "}";
                json += ",IxvivexAgentSetup:{";
                json += "PageUrl:'" + this.IxvivexAgentSetup.PageUrl + "'";
                json += ",Width:'" + this.IxvivexAgentSetup.Width.ToString() + "'";
                json += ",Height:'" + this.IxvivexAgentSetup.Height.ToString() + "'";
                json += ",SetupMessageType:'" + this.IxvivexAgentSetup.SetupMessageType.ToString() + "'";
                // Carriage returns and line feeds are replaced with `r and `n so the message stays
                // within one single-quoted literal.
                json += ",SetupMessage:'" + this.IxvivexAgentSetup.SetupMessage.Replace("\r", "`r").Replace("\n", "`n") + "'";
                json += "}";
                json += ",ClientEvents:{";
                // Each client event is inserted as raw script, normally a function name, not as a
                // quoted string; an empty setting becomes undefined.
                json += "OnUploadComplete:" + (string.IsNullOrEmpty(this.ClientEvents.OnUploadComplete) ? "undefined" : this.ClientEvents.OnUploadComplete);
                json += ",OnBeforeUpload:" + (string.IsNullOrEmpty(this.ClientEvents.OnBeforeUpload) ? "undefined" : this.ClientEvents.OnBeforeUpload);
                json += ",OnFileDrop:" + (string.IsNullOrEmpty(this.ClientEvents.OnFileDrop) ? "undefined" : this.ClientEvents.OnFileDrop);
                json += ",OnUploadFail:" + (string.IsNullOrEmpty(this.ClientEvents.OnUploadFail) ? "undefined" : this.ClientEvents.OnUploadFail);
                json += ",OnFileRemove:" + (string.IsNullOrEmpty(this.ClientEvents.OnFileRemove) ? "undefined" : this.ClientEvents.OnFileRemove);
                json += ",OnBeforeFileClick:" + (string.IsNullOrEmpty(this.ClientEvents.OnBeforeFileClick) ? "undefined" : this.ClientEvents.OnBeforeFileClick);
                json += ",OnBeforeDownloadClick:" + (string.IsNullOrEmpty(this.ClientEvents.OnBeforeDownloadClick) ? "undefined" : this.ClientEvents.OnBeforeDownloadClick);
                json += "}";

                // The progress bar key is added only when its colour differs from the default, so
                // the client script sees the key only for a custom colour.
                if (this.Color.ProgressBar != "#7c38bc".ToColor())
                {
                    json += ",ProgressBarBackColor: '" + this.Color.ProgressBar.ToHex() + "'";
                }

                json += ",ServerFolder:{";
                json += "SubFolderFormat:'" + this.ServerFolder.SubFolderFormat.ToString() + "'";
                // The upload and download endpoints throw when the UploadPath field comes back
                // empty. AjaxFileUploadStartUpload maps a path containing "/" to a physical folder
                // before writing.
                json += ",UploadPath:'" + this.ConvertNormalToBase64(this.ServerFolder.UploadPath.ToString()) + "'";
                json += "}";
                json += ",FileNameFormat:'" + this.FileNameFormat.ToString() + "'";
                json += ",UseIxvivexAgent:" + this.UseIxvivexAgent.ToString().ToLower();
                json += ",IndividualFileClickMode:'" + this.IndividualFileClickMode.ToString() + "'";
                // Message is encoded even when empty; the constructor's DefaultValue makes it an
                // empty string rather than null.
                json += ",Message:'" + ConvertNormalToBase64(this.Message) + "'";
                json += "}";

                // Kept in ViewState so the data-bound overload can register the same settings
                // script again from state. For a ClientID of FileUpload1_table, the script reads
                // var FileUpload1_table = $("#FileUpload1_table").FileUpload({...});.
                this.ViewState["FileUploadDefaultScript"] = string.Format("var {0} = $(\"#{0}\").FileUpload({1});", ClientID, json);

                // Registered with the control's type and ClientID as the key, the same pair the
                // data-bound overload uses.
                ScriptManager.RegisterStartupScript(this.Page, GetType(), ClientID, this.ViewState["FileUploadDefaultScript"].ToString(), true);

                string varStr = string.Empty;
                // Localized strings for the client script are exposed as the global
                // FileUploadMessage, built from the resource manager's key/value pairs.
                varStr = "FileUploadMessage = " + IXVIVEX.International.LanguageManager.GetResourceJsonKeyValue(IXVIVEX.International.FileUpload.Resource.ResourceManager);
                ResourceHelper.RegisterClientScriptResourceInHead(this, "FileUploadMessage", varStr, ResourceType.JavaScript, false);
            }
        }

        /// <summary>
        /// 폼 요소(IEnumerable) 목록에 대해 템플릿을 DataBind 호출에 대한 응답으로 만듭니다.
        /// </summary>
        /// <param name="dataSource">정형화된 템플릿 인스턴스의 경우 바인딩되는 데이터를 나타내는 IEnumerable입니다.</param>
        /// <param name="dataBinding">데이터 항목이 바인딩되는 경우 true이고, 컨트롤이 이전에 저장된 ViewState에서 다시 인스턴스화된 경우 false입니다.</param>
        /// <returns>CreateChildControls 메서드에 대한 호출에서 반환된 값입니다.</returns>
        protected override int CreateChildControls(System.Collections.IEnumerable dataSource, bool dataBinding)
        {
            // With no data source nothing is cleared or rebuilt, and 0 is returned.
            if (dataSource == null)
            {
                return 0;
            }

            if (dataBinding == true)
            {
                // A binding pass drops the table's existing children before the rows are rebuilt
                // from the data.
                this._table.Controls.Clear();
            }

            IEnumerable en = dataSource;
            this.Controls.Clear();

            this._table.ClientIDMode = ClientIDMode.Static;
            this._table.ID = ClientID;
            this._table.CssClass = "bnn-UploadTable";
            // Unlike the parameterless overload, this overload does not copy Width onto the table.
            this.Controls.Add(_table);

            if (this.Color.Top != "#ffa629".ToColor())
            {
                this._table.Style.Add("border-top", string.Format("2px solid {0}", this.Color.Top.ToHex()));
            }

            var ie = en.GetEnumerator();
            // Bytes of all bound items, summed only while dataBinding is true; on a rebuild from
            // state it stays 0.
            long sum = 0;
            // Counts every enumerated item and is the returned value, whether or not data binding
            // is active.
            int index = 0;

            // If a header row is already present, the table's children are cleared so the rows
            // built below replace the earlier layout rather than follow it.
            if (Rows.Cast<TableRow>().Where(w => w.RowType == DataControlRowType.Header).ToArray().Length != 0)
            {
                this._table.Controls.Clear();
            }

            // Initialize header
            TableHeaderRow headerRow = new TableHeaderRow();
            Rows.Add(headerRow);
            CreateFileUploadRow(headerRow, -1, null, DataControlRowType.Header, dataBinding);
            string downloadFiles = string.Empty;

            // Initialize data row.
            while (ie.MoveNext())
            {
                // The row carries the item index and data item, so DataBind on the table can
                // resolve binding expressions against it.
                TableRow dataRow = new TableRow(index, ie.Current, DataControlRowType.DataRow, DataControlRowState.Normal);
                Rows.Add(dataRow);
                CreateFileUploadRow(dataRow, index, ie.Current, DataControlRowType.DataRow, dataBinding);

                if (dataBinding == true)
                {
                    // Each bound item becomes a JavaScript object literal. The guid and name are
                    // escaped with JavaScriptStringEncode, the web URL and mapped physical path go
                    // out as ConvertNormalToBase64 output, and FileSize is written raw, so it must
                    // be numeric.
                    var _fileInfo = string.Format("FileGuid: \"{0}\", FileName: \"{1}\", FileWebUrl: \"{2}\", PhysicalFilePath: \"{3}\", FileSize: {4}", HttpUtility.JavaScriptStringEncode(DataBinder.GetPropertyValue(ie.Current, this.DataField.FileGuid, null)),
                        HttpUtility.JavaScriptStringEncode(DataBinder.GetPropertyValue(ie.Current, this.DataField.FileName, null)), ConvertNormalToBase64(GetFileWebUrl(DataBinder.GetPropertyValue(ie.Current, this.DataField.LogicalFilePath, null))), ConvertNormalToBase64(SetProperPath(DataBinder.GetPropertyValue(ie.Current, this.DataField.PhysicalFilePath, null), true)), DataBinder.GetPropertyValue(ie.Current, this.DataField.FileSize, null));

                    // Each item appends a statement such as
                    // FileUpload1_table.FilesToDownload.push({ FileGuid: "...", ... }); so the
                    // client list keeps data-source order.
                    downloadFiles += string.Format("{0}.FilesToDownload.push", this.ClientID);
                    downloadFiles += "({ " + _fileInfo + " });";
                    // Convert.ToInt64 on each FileSize value; for example, items of 1024 and 2048
                    // bytes give a sum of 3072.
                    sum += Convert.ToInt64(DataBinder.GetPropertyValue(ie.Current, this.DataField.FileSize, null));
                }

                index += 1;
            }

            if (dataBinding == true)
            {
                // Saved so a later postback, which rebuilds the rows without data, can still emit
                // the download list.
                this.ViewState["DownloadFiles"] = downloadFiles;
            }

            // The TOTAL text goes before both parts and EA follows the count. For example, three
            // files totalling 3072 bytes give "<TOTAL> 3<EA>, <TOTAL> " followed by
            // GetDataAmount(3072). This must run before the footer is created, because the footer
            // reads the field.
            this._downloadFilesSumInfo = string.Format("{2} {0}{3}, {2} {1}", index, Common.Miscellaneous.GetDataAmount(sum), IXVIVEX.International.FileUpload.Language.GetString("TOTAL"), IXVIVEX.International.FileUpload.Language.GetString("EA"));

            // Initialize footer
            TableFooterRow footerRow = new TableFooterRow();
            Rows.Add(footerRow);
            // The footer comes last because the table renders header, body and footer rows in that
            // order.
            CreateFileUploadRow(footerRow, -1, null, DataControlRowType.Footer, dataBinding);

            if (dataBinding == true)
            {
                this._table.DataBind();
            }

            // Appends the call that wires download events after the push statements; this is
            // rebuilt on every pass from whatever list ViewState holds.
            this.ViewState["DownloadFilesPush"] = this.ViewState["DownloadFiles"] + string.Format("{0}.MakeEventForDownloadFiles();", this.ClientID);

            // Re-registers the settings script saved by the parameterless overload. ScriptManager
            // keeps one startup script per type and key, and both overloads use ClientID as the
            // key, so the script is emitted once.
            if (this.ViewState["FileUploadDefaultScript"] != null)
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), ClientID, this.ViewState["FileUploadDefaultScript"].ToString(), true);
            }

            if (dataBinding == true)
            {
                // The download list is emitted only on binding passes, and under its own key, so
                // it does not collide with the settings script.
                ScriptManager.RegisterStartupScript(this.Page, GetType(), this.ClientID + "_downloadFilesPush", this.ViewState["DownloadFilesPush"].ToString(), true);
            }

            // The number of rows built from the data source, which is the count
            // CompositeDataBoundControl keeps for later rebuilds.
            return index;
        }

        /// <summary>
        /// 이 개체에 대해 TableRow를 만들고 초기화합니다.
        /// </summary>
        /// <param name="tableRow">FileUpload 행의 각 영역을 렌더링할 TableRow 개체입니다.</param>
        /// <param name="itemIndex">BindingDataSource보다 큰 컬렉션에 있는 행의 인덱스를 나타내는 정수로, 데이터 소스에서 항목 인덱스가 아닌 DetailsView 컨트롤의 전체 인덱스를 나타냅니다.</param>
        /// <param name="o">데이터 소스에서 테이블 행에 바인딩되는 개체 형식입니다.</param>
        /// <param name="rowType">DataControlRowType 값 중 하나입니다.</param>
        /// <param name="dataBinding">true이면 데이터가 항목에 바인딩되고, 그렇지 않으면 false입니다.</param>
        private void CreateFileUploadRow(TableRow tableRow, int itemIndex, object o, DataControlRowType rowType, bool dataBinding)
        {
            try
            {
                // Builds the cells of one row by row type. The footer case also adds a second row
                // by itself, so one footer call adds two rows to the table.
                switch (rowType)
                {
                    case DataControlRowType.Header:
                        {
                            // An ASP.NET Table renders header, body and footer rows in that order,
                            // which is why the callers add the header first and the footer last.
                            tableRow.TableSection = TableRowSection.TableHeader;

                            TableHeaderCell iconHeaderCell = new TableHeaderCell();
                            tableRow.Cells.Add(iconHeaderCell);
                            iconHeaderCell.CssClass = "file_icon";

                            HtmlGenericControl headerCheckbox = new HtmlGenericControl("input");
                            iconHeaderCell.Controls.Add(headerCheckbox);
                            headerCheckbox.Attributes.Add("type", "checkbox");

                            // After data binding, the header checkbox starts checked with class
                            // checkbox_, matching the bound rows, which also start checked.
                            if (dataBinding == true)
                            {
                                headerCheckbox.Attributes.Add("checked", "checked");
                                headerCheckbox.Attributes.Add("class", "checkbox_");
                            }
                            else
                            {
                                headerCheckbox.Attributes.Add("class", "checkbox");
                            }

                            TableHeaderCell nameHeaderCell = new TableHeaderCell();
                            tableRow.Cells.Add(nameHeaderCell);
                            nameHeaderCell.CssClass = "file_name";
                            nameHeaderCell.Text = IXVIVEX.International.FileUpload.Language.GetString("FILE_NAME");

                            TableHeaderCell sizeHeaderCell = new TableHeaderCell();
                            tableRow.Cells.Add(sizeHeaderCell);
                            sizeHeaderCell.CssClass = "file_size";
                            sizeHeaderCell.Text = IXVIVEX.International.FileUpload.Language.GetString("FILE_SIZE");

                            TableHeaderCell progressHeaderCell = new TableHeaderCell();
                            tableRow.Cells.Add(progressHeaderCell);
                            progressHeaderCell.CssClass = "file_progress";
                            // The icon, name and size columns plus this two-column progress cell
                            // make five columns, matching the five-column spans of the drop area
                            // and footer cells.
                            progressHeaderCell.ColumnSpan = 2;
                            progressHeaderCell.Text = IXVIVEX.International.FileUpload.Language.GetString("PROGRESS");
                            // The hidden text box lives in the header's icon cell, so it exists
                            // only when a header row is built.
                            iconHeaderCell.Controls.Add(this._hiddenTextbox);
                            // Gives, for example, FileUpload1_table_UploadFiles; with static mode,
                            // that is exactly the id the client script writes into.
                            _hiddenTextbox.ID = string.Format("{0}_UploadFiles", this.ClientID);
                            this._hiddenTextbox.ClientIDMode = ClientIDMode.Static;
                            this._hiddenTextbox.Style.Add("display", "none");

                            // Posted uploads are read only on a postback that rebuilds the
                            // controls without binding.
                            if (this.Page != null && this.Page.IsPostBack == true && dataBinding == false)
                            {
                                var request = this.Page.Request;

                                if (request != null)
                                {
                                    // The value is looked up by UniqueID, the name under which the
                                    // browser posts the field.
                                    string values = request.Form[this._hiddenTextbox.UniqueID];

                                    if (string.IsNullOrEmpty(values) == false)
                                    {
                                        var js = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<UploadFile>));
                                        var ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(values));
                                        // DataContractJsonSerializer reads the UTF-8 bytes into a
                                        // list. Malformed JSON raises an exception that leaves
                                        // this method unchanged.
                                        this.UploadFiles = (List<UploadFile>)js.ReadObject(ms);
                                    }
                                }
                            }
                        }

                        break;

                    case DataControlRowType.Footer:
                        {
                            tableRow.TableSection = TableRowSection.TableFooter;

                            TableCell infoCell = new TableCell();
                            tableRow.Cells.Add(infoCell);
                            // Spans all five columns so the info text runs the full width of the
                            // table.
                            infoCell.ColumnSpan = 5;
                            infoCell.CssClass = "info";

                            if (this.Color.FileInfo != "#d1d1d1".ToColor())
                            {
                                infoCell.Style.Add("background-color", this.Color.FileInfo.ToHex());
                            }

                            HtmlGenericControl noticeBox = new HtmlGenericControl("div");
                            infoCell.Controls.Add(noticeBox);
                            noticeBox.InnerHtml = "총 5개, 개별 제한: 1 GB, 전체 제한: 1 GB";
                            noticeBox.Attributes.Add("class", "notice");

                            HtmlGenericControl fileInfoBox = new HtmlGenericControl("div");
                            infoCell.Controls.Add(fileInfoBox);
                            // The summary built by the data-bound CreateChildControls, or an empty
                            // string in the unbound layout.
                            fileInfoBox.InnerHtml = this._downloadFilesSumInfo;
                            fileInfoBox.Attributes.Add("class", "fileinfo");

                            // The command buttons go into a second footer row appended straight to
                            // Rows, after the info row that the caller added.
                            TableFooterRow footerRow = new TableFooterRow();
                            this.Rows.Add(footerRow);
                            footerRow.TableSection = TableRowSection.TableFooter;

                            TableCell commandsCell = new TableCell();
                            footerRow.Cells.Add(commandsCell);
                            commandsCell.ColumnSpan = 5;
                            commandsCell.CssClass = "command";

                            if (this.Color.Command != "#cccddd".ToColor())
                            {
                                commandsCell.Style.Add("background-color", this.Color.Command.ToHex());
                            }

                            HtmlGenericControl leftBox = new HtmlGenericControl("div");
                            commandsCell.Controls.Add(leftBox);
                            leftBox.Style.Add("float", "left");

                            HtmlGenericControl btnStartUpload = new HtmlGenericControl("button");
                            leftBox.Controls.Add(btnStartUpload);
                            btnStartUpload.InnerText = IXVIVEX.International.FileUpload.Language.GetString("START_UPLOAD");
                            btnStartUpload.ID = string.Format("{0}__btnStartUpload", this.ClientID);
                            btnStartUpload.ClientIDMode = ClientIDMode.Static;
                            // The start-upload button always starts disabled.
                            btnStartUpload.Attributes.Add("disabled", "disabled");

                            // During binding, the start-upload, add and remove buttons get class
                            // button_ while download gets button. Without binding, each of those
                            // four gets button only when its Show flag is set, and download gets
                            // button_.
                            if (dataBinding)
                            {
                                btnStartUpload.Attributes.Add("class", "button_");
                            }
                            else if (this.Buttons.ShowStartUpload)
                            {
                                btnStartUpload.Attributes.Add("class", "button");
                            }
                            else
                            {
                                btnStartUpload.Attributes.Add("class", "button_");
                            }

                            HtmlGenericControl btnDownload = new HtmlGenericControl("button");
                            leftBox.Controls.Add(btnDownload);
                            btnDownload.InnerText = IXVIVEX.International.FileUpload.Language.GetString("DOWNLOAD");
                            btnDownload.ID = string.Format("{0}__btnDownload", this.ClientID);
                            btnDownload.ClientIDMode = ClientIDMode.Static;

                            if (dataBinding)
                            {
                                btnDownload.Attributes.Add("class", "button");
                            }
                            else
                            {
                                btnDownload.Attributes.Add("class", "button_");
                            }

                            HtmlGenericControl copyright = new HtmlGenericControl("div");
                            commandsCell.Controls.Add(copyright);
                            copyright.Attributes.Add("class", "copyright");
                            copyright.InnerHtml = "<span>Powered by IXVIVEX Framework</span>";

                            HtmlGenericControl rightBox = new HtmlGenericControl("div");
                            commandsCell.Controls.Add(rightBox);
                            rightBox.Style.Add("float", "right");

                            HtmlGenericControl btnAddFiles = new HtmlGenericControl("button");
                            rightBox.Controls.Add(btnAddFiles);
                            btnAddFiles.InnerText = IXVIVEX.International.FileUpload.Language.GetString("ADD");
                            btnAddFiles.ID = string.Format("{0}__btnAddFiles", this.ClientID);
                            btnAddFiles.ClientIDMode = ClientIDMode.Static;

                            if (dataBinding)
                            {
                                btnAddFiles.Attributes.Add("class", "button_");
                            }
                            else if (this.Buttons.ShowAdd)
                            {
                                btnAddFiles.Attributes.Add("class", "button");
                            }
                            else
                            {
                                btnAddFiles.Attributes.Add("class", "button_");
                            }

                            HtmlGenericControl btnRemoveSelectedFiles = new HtmlGenericControl("button");
                            rightBox.Controls.Add(btnRemoveSelectedFiles);
                            btnRemoveSelectedFiles.InnerText = IXVIVEX.International.FileUpload.Language.GetString("REMOVE_SELECTED_FILES");
                            btnRemoveSelectedFiles.ID = string.Format("{0}__btnRemoveSelectedFiles", this.ClientID);
                            btnRemoveSelectedFiles.ClientIDMode = ClientIDMode.Static;

                            if (dataBinding)
                            {
                                btnRemoveSelectedFiles.Attributes.Add("class", "button_");
                            }
                            else if (this.Buttons.ShowRemoveSelectedFiles)
                            {
                                // A shown remove-selected button starts disabled, with the extra
                                // marginLeft class for spacing.
                                btnRemoveSelectedFiles.Attributes.Add("class", "button marginLeft");
                                btnRemoveSelectedFiles.Attributes.Add("disabled", "disabled");
                            }
                            else
                            {
                                btnRemoveSelectedFiles.Attributes.Add("class", "button_");
                            }

                            HtmlGenericControl btnRemoveAllFiles = new HtmlGenericControl("button");
                            rightBox.Controls.Add(btnRemoveAllFiles);
                            btnRemoveAllFiles.InnerText = IXVIVEX.International.FileUpload.Language.GetString("REMOVE_ALL_FILES");
                            btnRemoveAllFiles.ID = string.Format("{0}__btnRemoveAllFiles", this.ClientID);
                            btnRemoveAllFiles.ClientIDMode = ClientIDMode.Static;

                            if (dataBinding)
                            {
                                btnRemoveAllFiles.Attributes.Add("class", "button_");
                            }
                            else if (this.Buttons.ShowRemoveAllFiles)
                            {
                                // A shown remove-all button also starts disabled.
                                btnRemoveAllFiles.Attributes.Add("disabled", "disabled");
                                btnRemoveAllFiles.Attributes.Add("class", "button marginLeft");
                            }
                            else
                            {
                                btnRemoveAllFiles.Attributes.Add("class", "button_");
                            }

                            // One custom background colour is applied to all five buttons
                            // together.
                            if (this.Color.ButtonBackground != "#cccddd".ToColor())
                            {
                                btnStartUpload.Style.Add("background-color", this.Color.ButtonBackground.ToHex());
                                btnDownload.Style.Add("background-color", this.Color.ButtonBackground.ToHex());
                                btnAddFiles.Style.Add("background-color", this.Color.ButtonBackground.ToHex());
                                btnRemoveSelectedFiles.Style.Add("background-color", this.Color.ButtonBackground.ToHex());
                                btnRemoveAllFiles.Style.Add("background-color", this.Color.ButtonBackground.ToHex());
                            }

                            if (this.Color.ButtonBorder != "#a6a8ce".ToColor())
                            {
                                btnStartUpload.Style.Add("border", string.Format("1px solid {0}", this.Color.ButtonBorder.ToHex()));
                                btnDownload.Style.Add("border", string.Format("1px solid {0}", this.Color.ButtonBorder.ToHex()));
                                btnAddFiles.Style.Add("border", string.Format("1px solid {0}", this.Color.ButtonBorder.ToHex()));
                                btnRemoveSelectedFiles.Style.Add("border", string.Format("1px solid {0}", this.Color.ButtonBorder.ToHex()));
                                btnRemoveAllFiles.Style.Add("border", string.Format("1px solid {0}", this.Color.ButtonBorder.ToHex()));
                            }

                            // The foreground is compared by colour name, so only a colour whose
                            // Name is black skips the style. A colour built from values has a
                            // hex-like name and still gets an inline colour even if its value is
                            // black.
                            if (this.Color.ButtonForeColor.Name.ToLower() != "black")
                            {
                                btnStartUpload.Style.Add("color", this.Color.ButtonForeColor.ToHex());
                                btnDownload.Style.Add("color", this.Color.ButtonForeColor.ToHex());
                                btnAddFiles.Style.Add("color", this.Color.ButtonForeColor.ToHex());
                                btnRemoveSelectedFiles.Style.Add("color", this.Color.ButtonForeColor.ToHex());
                                btnRemoveAllFiles.Style.Add("color", this.Color.ButtonForeColor.ToHex());
                            }
                        }

                        break;

                    case DataControlRowType.EmptyDataRow:
                        // The drop area sits in the body section between the header and footer
                        // rows.
                        tableRow.TableSection = TableRowSection.TableBody;

                        var dropSpotCell = new TableCell();
                        tableRow.Cells.Add(dropSpotCell);
                        dropSpotCell.CssClass = "dropspot";
                        dropSpotCell.ColumnSpan = 5;

                        if (this.Color.DropSpot != "#eceee4".ToColor())
                        {
                            dropSpotCell.Style.Add("background-color", this.Color.DropSpot.ToHex());
                        }

                        break;

                    case DataControlRowType.DataRow:

                        // The DownloadFile is filled only while binding; unbound rows are empty
                        // placeholders for client script to fill.
                        DownloadFile downloadFile = new DownloadFile();

                        if (dataBinding)
                        {
                            downloadFile.FileGuid = DataBinder.GetPropertyValue(o, this.DataField.FileGuid, null);
                            downloadFile.FileName = DataBinder.GetPropertyValue(o, this.DataField.FileName, null);
                            downloadFile.FileSize = Convert.ToInt64(DataBinder.GetPropertyValue(o, this.DataField.FileSize, null));
                            // The web URL is the logical path prefixed with ServerUrl, and the
                            // physical path is mapped through SetProperPath(path, true). Both are
                            // then passed through ConvertNormalToBase64.
                            downloadFile.FileWebUrl = ConvertNormalToBase64(GetFileWebUrl(DataBinder.GetPropertyValue(o, this.DataField.LogicalFilePath, null)));
                            downloadFile.PhysicalFilePath = ConvertNormalToBase64(SetProperPath(DataBinder.GetPropertyValue(o, this.DataField.PhysicalFilePath, null), true));
                        }

                        TableCell iconCell = new TableCell();
                        tableRow.Cells.Add(iconCell);

                        if (dataBinding)
                        {
                            iconCell.CssClass = "file_icon_";
                        }
                        else
                        {
                            iconCell.CssClass = "file_icon";
                        }

                        System.Web.UI.WebControls.Image icon = new System.Web.UI.WebControls.Image();
                        iconCell.Controls.Add(icon);
                        // Gives, for example, FileUpload1_table_0, unique per row index; unbound
                        // rows all use -1.
                        icon.ID = string.Format("{0}_{1}", this.ClientID, itemIndex);

                        if (dataBinding)
                        {
                            // The extension comes from FileInfo; a name without an extension gives
                            // an empty string and the default icon.
                            icon.ImageUrl = GetIcon(new System.IO.FileInfo(downloadFile.FileName).Extension);
                        }

                        HtmlGenericControl rowCheckbox = new HtmlGenericControl("input");
                        iconCell.Controls.Add(rowCheckbox);
                        rowCheckbox.Attributes.Add("type", "checkbox");

                        if (dataBinding == true)
                        {
                            // The checkbox value is the file guid, so client script can tell which
                            // rows are selected.
                            rowCheckbox.Attributes.Add("value", downloadFile.FileGuid);
                            rowCheckbox.Attributes.Add("checked", "checked");
                            rowCheckbox.Attributes.Add("class", "checkbox_");
                        }
                        else
                        {
                            rowCheckbox.Attributes.Add("class", "checkbox");
                        }

                        TableCell nameCell = new TableCell();
                        tableRow.Cells.Add(nameCell);
                        nameCell.CssClass = "file_name";

                        if (dataBinding == true)
                        {
                            // The DownloadFile, which already holds an encoded URL and path, is
                            // serialized and encoded again as the link argument.
                            // AjaxDownloadFileByWeb, AjaxDownloadFileByDownloadManager,
                            // AjaxViewDocumentSetup and AjaxGetDownloadFile reverse this with
                            // ConvertBase64ToNormal on json_data before deserializing.
                            string to_data = this._js.Serialize(downloadFile);
                            string linktool = string.Empty;

                            // Without the agent, every link downloads through the browser whatever
                            // IndividualFileClickMode says. With the agent, the mode picks the
                            // viewer, the download manager or a direct download, and any other
                            // mode leaves the name cell empty.
                            if (this.UseIxvivexAgent == false)
                            {
                                // The file name is HTML-encoded only as link text; the script
                                // argument carries the encoded JSON.
                                linktool = string.Format("<a href=\"javascript:{0}.DownloadFileByWeb('{2}')\">{1}</a>", ClientID, HttpUtility.HtmlEncode(downloadFile.FileName), this.ConvertNormalToBase64(to_data));
                            }
                            else
                            {
                                if (this.IndividualFileClickMode == IndividualFileClickMode.DocumentViewer)
                                {
                                    linktool = string.Format("<a href=\"javascript:{0}.ViewDocument('{2}')\">{1}</a>", ClientID, HttpUtility.HtmlEncode(downloadFile.FileName), this.ConvertNormalToBase64(to_data));
                                }
                                else if (this.IndividualFileClickMode == IndividualFileClickMode.DownloadManager)
                                {
                                    linktool = string.Format("<a href=\"javascript:{0}.DownloadFileByDownloadManager('{2}')\">{1}</a>", ClientID, HttpUtility.HtmlEncode(downloadFile.FileName), this.ConvertNormalToBase64(to_data));
                                }
                                else if (this.IndividualFileClickMode == IndividualFileClickMode.DirectDownload)
                                {
                                    linktool = string.Format("<a href=\"javascript:{0}.DownloadFileByWeb('{2}')\">{1}</a>", ClientID, HttpUtility.HtmlEncode(downloadFile.FileName), this.ConvertNormalToBase64(to_data));
                                }
                            }

                            nameCell.Text = linktool;
                        }

                        TableCell sizeCell = new TableCell();
                        tableRow.Cells.Add(sizeCell);
                        sizeCell.CssClass = "file_size";

                        if (dataBinding == true)
                        {
                            // Shows the byte count in GetDataAmount's readable form.
                            sizeCell.Text = Common.Miscellaneous.GetDataAmount(downloadFile.FileSize);
                        }

                        TableCell progressCell = new TableCell();
                        tableRow.Cells.Add(progressCell);
                        progressCell.CssClass = "file_progress";
                        progressCell.ColumnSpan = 2;
                        progressCell.Style.Add("border-right", "1px solid #95948e");

                        // Empty container and bar elements for client script to size during
                        // uploads.
                        HtmlGenericControl progressContainer = new HtmlGenericControl("div");
                        progressCell.Controls.Add(progressContainer);
                        progressContainer.Attributes.Add("class", "progress-container");

                        HtmlGenericControl progressBar = new HtmlGenericControl("div");
                        progressContainer.Controls.Add(progressBar);
                        progressBar.Attributes.Add("class", "progress-bar");
                        break;

                    // A Pager row gets no cells, and any row type not listed here raises
                    // ArgumentException.
                    case DataControlRowType.Pager:
                        break;

                    default:
                        throw new ArgumentException("Not specified DataControlRowType type", "DataControlRowType");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 형식을 AjaxPro에 등록하고 Load 이벤트를 발생시킵니다.
        /// </summary>
        /// <param name="e">이벤트 데이터가 들어 있는 EventArgs 개체입니다.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Registering the type with AjaxPro makes the public [AjaxMethod] methods below
            // callable from client script. Those methods read everything they need from the
            // request fields and session, not from this control's properties.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(FileUpload));
            base.OnLoad(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Rendering only the contents skips WebControl's own begin and end tags, so the table
            // is the outermost element and its id equals ClientID.
            base.RenderContents(writer);
        }

        private void AppendAllBytes(string path, byte[] bytes)
        {
            try
            {
                // FileMode.Append creates the file when missing and writes at its end, so chunks
                // are appended in call order. The stream is closed after each chunk.
                using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Append))
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch
            {
                throw;
            }
        }

        private string ConvertNormalToBase64(string Normal)
        {
            try
            {
                // The string is first passed through GetEncryptTripleDES, then its UTF-8 bytes are
                // Base64 encoded. ConvertBase64ToNormal undoes both steps in reverse, so every
                // value sent to the client this way must come back through that method.
                string encString = IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(Normal);
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(encString));
            }
            catch
            {
                throw;
            }
        }

        private string ConvertBase64ToNormal(string Base64)
        {
            try
            {
                // Input that is not valid Base64 makes Convert.FromBase64String throw
                // FormatException. The Ajax endpoints catch it and report its message in their
                // result.
                byte[] bytes = Convert.FromBase64String(Base64);
                return IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(System.Text.Encoding.UTF8.GetString(bytes));
            }
            catch
            {
                throw;
            }
        }

        private string GetFileWebUrl(string FileUrl)
        {
            var result = string.Empty;

            try
            {
                result = string.Format("{0}{1}", ServerUrl, FileUrl);
            }
            catch
            {
                throw;
            }

            return result;
        }

        private string GetIcon(string FileExtension)
        {
            var result = string.Empty;

            // Lowercased first, so ".PDF" and ".pdf" share an icon. Unlisted or empty extensions
            // fall through to the default image. The icon URLs come from GetWebResourceUrl against
            // this control's type, so Page must be set when this runs.
            switch (FileExtension.ToLower())
            {
                case ".avi":
                case ".aaf":
                case ".3gp":
                case ".asf":
                case ".cam":
                case ".flv":
                case ".fla":
                case ".m4v":
                case ".mpg":
                case ".mpeg":
                case ".mpe":
                case ".swf":
                case ".wmv":
                case ".mp4":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.avi.png");
                    break;

                case ".cer":
                case ".der":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.cer.png");
                    break;

                case ".doc":
                case ".docx":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.doc.png");
                    break;

                case ".htm":
                case ".html":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.htm.png");
                    break;

                case ".hwp":
                case ".hwt":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.hwp.png");
                    break;

                case ".jpg":
                case ".jpeg":
                case ".gif":
                case ".png":
                case ".bmp":
                case ".tiff":
                case ".ppm":
                case ".pgm":
                case ".pbm":
                case ".pnm":
                case ".webp":
                case ".hdr":
                case ".bpg":
                case ".pcx":
                case ".pgf":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.jpg.png");
                    break;

                case ".js":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.js.png");
                    break;

                case ".mdb":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.mdb.png");
                    break;

                case ".one":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.one.png");
                    break;

                case ".pdf":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.pdf.png");
                    break;

                case ".ppt":
                case ".pptx":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.ppt.png");
                    break;

                case ".psd":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.psd.png");
                    break;

                case ".pub":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.pub.png");
                    break;

                case ".xls":
                case ".xlsx":
                case ".csv":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.xls.png");
                    break;

                case ".xsn":
                case ".xsf":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.xsn.png");
                    break;

                case ".txt":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.txt.png");
                    break;

                case ".exe":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.exe.png");
                    break;

                case ".iso":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.iso.png");
                    break;

                case ".sln":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.sln.png");
                    break;

                case ".cs":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.cs.png");
                    break;

                case ".css":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.css.png");
                    break;

                case ".zip":
                case ".rar":
                case ".zrj":
                case ".7z":
                case ".alz":
                case ".arc":
                case ".cab":
                case ".egg":
                case ".gz":
                case ".jar":
                case ".lzh":
                case ".z":
                case ".tar":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.zip.png");
                    break;

                case "__etc":
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.etc.png");
                    break;

                default:
                    result = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "IXVIVEX.Web.Controls.FileUpload.Images.etc.png");
                    break;
            }

            return result;
        }

        private string SetProperPath(string Path)
        {
            // The one-argument form only trims a trailing separator and never maps to a physical
            // path.
            return SetProperPath(Path, false);
        }

        private bool IsPathInFolder(string path, string folder)
        {
            // Both paths are made absolute, and the folder gets exactly one trailing separator
            // before a case-insensitive prefix test. With folder C:\Up, C:\Up\a.txt passes,
            // C:\Upload\a.txt fails, and C:\Up itself fails because the path must be strictly
            // longer.
            string fullPath = System.IO.Path.GetFullPath(path);
            string fullFolder = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
        }

        private string SetProperPath(string Path, bool ConvertToPhysicalPath)
        {
            var result = Path;

            try
            {
                // A forward slash marks a logical web path and a backslash a physical one; a value
                // with both raises ArgumentException.
                if (result.IndexOf("/") > -1 && result.IndexOf("\\") > -1)
                {
                    result = "";
                    throw new ArgumentException("업로드할 서버의 경로에 논리 경로와 물리 경로가 혼재될 수는 없습니다.");
                }

                if (result.IndexOf("/") > -1)
                {
                    // A trailing slash is dropped, so "/Upload/" becomes "/Upload", which is then
                    // mapped by Server.MapPath when ConvertToPhysicalPath is true.
                    if (result.Substring(result.Length - 1) == "/")
                    {
                        result = result.Substring(0, result.Length - 1);
                    }

                    if (ConvertToPhysicalPath == true)
                    {
                        result = HttpContext.Current.Server.MapPath(result);
                    }
                }
                else
                {
                    // A physical path only loses a trailing backslash and is never mapped, so
                    // "D:\Files\" becomes "D:\Files". A value with neither separator is returned
                    // as it came in.
                    if (result.IndexOf("\\") > -1 && result.Substring(result.Length - 1) == "\\")
                    {
                        result = result.Substring(0, result.Length - 1);
                    }
                }
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Session access is read-write because this method writes the per-token counters and, in
        /// session mode, the queue entry.
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string AjaxFileUploadPrepare()
        {
            // Every outcome is returned as this serialized result, so the client checks Error and
            // Message rather than an HTTP failure.
            JsonUploadFileResult jsonResult = new JsonUploadFileResult()
            {
                Guid = "",
                Error = false,
                IsLastBlock = false,
                Message = "",
                PhysicalFilePath = ""
            };

            try
            {
                string fileGuid = HttpContext.Current.Request["fileGuid"];
                string fileName = HttpContext.Current.Request["fileName"];
                string fileSize = HttpContext.Current.Request["fileSize"];
                string blocksCount = HttpContext.Current.Request["blocksCount"];
                string currentQueueMode = HttpContext.Current.Request["FileUploadQueueMode"];

                // The guid is echoed back even on failure, so the client can match the reply to
                // its file.
                jsonResult.Guid = fileGuid;

                // 컨트롤의 제한 (Limit.Token): 파일 수와 전체 용량은 같은 Token으로, 곧 그 페이지에서 준비한 파일로 셉니다.
                string limitToken = HttpContext.Current.Request["Limit"];
                // The limits come from the decoded token, not from the control's current
                // properties.
                var limit = _js.Deserialize<FileUploadLimits>(ConvertBase64ToNormal(limitToken));
                // Each permitted entry becomes a lowercase dotted extension, so "JPG" and ".jpg"
                // both become ".jpg". A file name with no extension yields an empty string that
                // matches nothing when the list is non-empty.
                var permitted = limit.PermittedExtensions.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => "." + x.TrimStart('.').ToLower());
                // sent[0] is the number of files already prepared under this token in this
                // session, and sent[1] their total bytes; both start at 0.
                long[] sent = (long[])HttpContext.Current.Session[limitToken] ?? new long[2];
                // The first failing check wins: extension, file size, count, then total size. The
                // size limits are multiplied by 2 to the power of 10 times the unit's numeric
                // value. For a unit of value 2 and a limit of 10, that gives 10,485,760 bytes, so
                // a file of 10,485,761 bytes fails with EXCEEDED_FILE_SIZE.
                string why = permitted.Any() && permitted.Contains(System.IO.Path.GetExtension(fileName).ToLower()) == false ? "NOT_PERMITTED_EXTENSION"
                    : limit.IndividualFileLength > 0 && Convert.ToInt64(fileSize) > limit.IndividualFileLength * (1L << (10 * (int)limit.IndividualFileUnit)) ? "EXCEEDED_FILE_SIZE"
                    : sent[0] >= limit.TotalFilesCount ? "EXCEEDED_FILE_COUNT"
                    : limit.TotalFilesLength > 0 && sent[1] + Convert.ToInt64(fileSize) > limit.TotalFilesLength * (1L << (10 * (int)limit.TotalFilesUnit)) ? "EXCEEDED_TOTAL_SIZE" : null;

                if (why != null)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString(why));
                }

                // The counter is updated before the queue record is written, so a failure in the
                // queue step still counts the file against the limits.
                HttpContext.Current.Session[limitToken] = new long[] { sent[0] + 1, sent[1] + Convert.ToInt64(fileSize) };
                // The mode name is parsed ignoring case; an unknown name throws and is reported in
                // the result.
                FileUploadQueueMode qMode = (FileUploadQueueMode)Enum.Parse(typeof(FileUploadQueueMode), currentQueueMode, true);

                if (qMode == FileUploadQueueMode.Session)
                {
                    var data = new UploadFile()
                    {
                        FileGuid = fileGuid,
                        BlockCount = Convert.ToInt64(blocksCount),
                        FileName = fileName,
                        FileSize = Convert.ToInt64(fileSize),
                        StartTime = DateTime.Now,
                        StatusMessage = string.Empty,
                        IsCompleted = false
                    };

                    // The entry is keyed by the file guid; StartTime is later used to report the
                    // elapsed upload time.
                    HttpContext.Current.Session.Add(fileGuid, data);
                }
                else if (qMode == FileUploadQueueMode.Database)
                {
                    this._dacLib = new Common.Database.DacLibrary();

                    if (this._dacLib.DataBaseType == Common.DataBaseType.SqlServer)
                    {
                        // The arguments are passed in the order action, guid, name, size, block
                        // count; other database types are rejected.
                        this._dacLib.ExecuteNonQuery("FUP_AJAX_FILEUPLOAD", new object[] { "Prepare", fileGuid, fileName, Convert.ToInt64(fileSize), Convert.ToInt64(blocksCount) });
                    }
                    else
                    {
                        throw new ArgumentException(IXVIVEX.International.LanguageManager.GetString("Not_supported_database_type"));
                    }
                }
            }
            catch (Exception err)
            {
                // Errors never escape to the client as exceptions; Error is set, and the exception
                // message is returned.
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string AjaxFileUploadStartUpload()
        {
            JsonUploadFileResult jsonResult = new JsonUploadFileResult()
            {
                Guid = "",
                Error = false,
                IsLastBlock = false,
                Message = "",
                PhysicalFilePath = ""
            };

            try
            {
                // Each call carries one chunk as the posted file named Slice, plus its block
                // index.
                var chunk = HttpContext.Current.Request.Files["Slice"];
                string fileGuid = HttpContext.Current.Request["fileGuid"];
                int blockIndex = Convert.ToInt32(HttpContext.Current.Request["blockIndex"]);
                string fileName = string.Empty;
                string currentQueueMode = HttpContext.Current.Request["FileUploadQueueMode"];

                jsonResult.Guid = fileGuid;
                string fileNameFormat = HttpContext.Current.Request["FileNameFormat"];
                string uploadPath = HttpContext.Current.Request["UploadPath"];

                // An empty upload path fails before any bytes are read.
                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                uploadPath = ConvertBase64ToNormal(uploadPath);
                string subFolderFormat = HttpContext.Current.Request["SubFolderFormat"];
                // The decoded value is kept before mapping, so LogicalFilePath can be reported in
                // web form.
                string logicalPath = uploadPath;
                uploadPath = SetProperPath(uploadPath, true);

                byte[] bytesBlock = new byte[chunk.ContentLength];
                // The whole chunk is taken with a single Read for its stated ContentLength.
                chunk.InputStream.Read(bytesBlock, 0, chunk.ContentLength);

                // A placeholder that the queue record replaces; FileName stays empty until then.
                var data = new UploadFile()
                {
                    FileGuid = fileGuid,
                    FileName = fileName,
                    FileSize = 0,
                    BlockCount = 0,
                    StartTime = DateTime.Now,
                    StatusMessage = string.Empty,
                    IsCompleted = false
                };

                FileUploadQueueMode qMode = (FileUploadQueueMode)Enum.Parse(typeof(FileUploadQueueMode), currentQueueMode, true);

                if (qMode == FileUploadQueueMode.Session)
                {
                    // A missing session entry returns an error straight away, before any file is
                    // opened or written.
                    if (HttpContext.Current.Session[fileGuid] != null)
                    {
                        data = (UploadFile)HttpContext.Current.Session[fileGuid];
                    }
                    else
                    {
                        jsonResult.Error = true;
                        jsonResult.IsLastBlock = false;
                        jsonResult.Message = string.Format("파일 업로드 실패: {0}", "세션이 종료 되었습니다.");
                        return _js.Serialize(jsonResult);
                    }
                }
                else if (qMode == FileUploadQueueMode.Database)
                {
                    this._dacLib = new Common.Database.DacLibrary();

                    // Mssql
                    if (this._dacLib.DataBaseType == Common.DataBaseType.SqlServer)
                    {
                        // The Query action loads the record that Prepare stored; no matching row
                        // raises an ArgumentException, reported in the result.
                        System.Data.DataTable dtQ = this._dacLib.GetDataTable("FUP_AJAX_FILEUPLOAD", new object[] { "Query", fileGuid, fileName, -1, -1 });

                        if (dtQ.Rows.Count == 0)
                        {
                            throw new ArgumentException(string.Format("데이터베이스에서 {0}에 해당하는 자료를 검색하지 못 했습니다.", fileGuid));
                        }

                        data.FileName = dtQ.Rows[0].Field<string>("FileName");
                        data.FileSize = dtQ.Rows[0].Field<long>("FileSize");
                        data.BlockCount = dtQ.Rows[0].Field<long>("BlockCount");
                        data.StartTime = dtQ.Rows[0].Field<DateTime>("StartTime");
                        data.StatusMessage = string.Empty;
                        data.IsCompleted = dtQ.Rows[0].Field<bool>("IsUploadCompleted");
                    }
                    else
                    {
                        throw new ArgumentException(IXVIVEX.International.LanguageManager.GetString("Not_supported_database_type"));
                    }
                }

                // Marks a failed chunk so the completion step below is skipped.
                bool isException = false;

                try
                {
                    using (var stream = new System.IO.MemoryStream(bytesBlock))
                    {
                        // Rename
                        if (fileNameFormat == "Guid_FileName")
                        {
                            // With guid g and name a.txt, Guid_FileName gives g_a.txt,
                            // FileName_Guid gives a_g.txt and Guid gives g.txt. Any other format
                            // leaves the name empty, so the save path equals the folder and the
                            // IsPathInFolder check rejects it.
                            fileName = string.Format("{0}_{1}", fileGuid, data.FileName);
                        }
                        else if (fileNameFormat == "FileName_Guid")
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(data.FileName);
                            fileName = string.Format("{0}_{1}{2}", System.IO.Path.GetFileNameWithoutExtension(fi.Name), fileGuid, fi.Extension);
                        }
                        else if (fileNameFormat == "Guid")
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(data.FileName);
                            fileName = string.Format("{0}{1}", fileGuid, fi.Extension);
                        }

                        string uploadFolder = string.Empty;
                        // Parsed without ignoring case, so SubFolderFormat must match an enum name
                        // exactly, and an unknown name throws.
                        SubFolderFormat subFolderResult = (SubFolderFormat)Enum.Parse(typeof(SubFolderFormat), subFolderFormat);

                        switch (subFolderResult)
                        {
                            case SubFolderFormat.Empty:
                                uploadFolder = string.Format("{0}", uploadPath);
                                // The logical path joins with "/"; for example, /Upload and
                                // g_a.txt give /Upload/g_a.txt.
                                jsonResult.LogicalFilePath = string.Format("{0}/{1}", logicalPath, fileName);
                                break;

                            case SubFolderFormat.yyyyMMdd:
                                // Files go into a subfolder named from the current date in
                                // yyyyMMdd form, and the logical path includes the same folder
                                // name.
                                var currDate = DateTime.Now.ToString("yyyyMMdd");
                                uploadFolder = System.IO.Path.Combine(uploadPath, currDate);
                                jsonResult.LogicalFilePath = string.Format("{0}/{1}/{2}", logicalPath, currDate, fileName);
                                break;

                            default:
                                throw new ArgumentException(string.Format(IXVIVEX.International.FileUpload.Language.GetString("NOT_DEFINED_SERVERFOLDER_SUBFOLDERFORMAT"), subFolderFormat));
                        }

                        // The folder is created on the first chunk, and an access failure is
                        // turned into a localized message naming the folder.
                        if (System.IO.Directory.Exists(uploadFolder) == false)
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(uploadFolder);
                            }
                            catch (UnauthorizedAccessException exUA)
                            {
                                isException = true;
                                throw new ArgumentException(string.Format(IXVIVEX.International.FileUpload.Language.GetString("NOT_ENOUGH_PERSSION_ON_DIRECTORY"), uploadFolder, exUA.Message));
                            }
                            catch
                            {
                                isException = true;
                                throw;
                            }
                        }

                        string savePath = System.IO.Path.Combine(uploadFolder, fileName);

                        // The combined path must resolve strictly inside the upload folder, so a
                        // stored name that climbs out of it is refused.
                        if (IsPathInFolder(savePath, uploadFolder) == false)
                        {
                            isException = true;
                            throw new ArgumentException(string.Format("업로드할 파일명이 올바르지 않습니다: {0}", fileName));
                        }

                        // The bytes already written plus this chunk must not exceed the prepared
                        // size. With FileSize 1000, a 900-byte partial file and a 200-byte chunk,
                        // 1100 exceeds the size and the chunk is refused.
                        if ((System.IO.File.Exists(savePath) ? new System.IO.FileInfo(savePath).Length : 0) + bytesBlock.Length > data.FileSize)
                        {
                            isException = true;
                            throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("EXCEEDED_FILE_SIZE"));
                        }

                        jsonResult.PhysicalFilePath = savePath;
                        this.AppendAllBytes(savePath, bytesBlock);
                        jsonResult.IsLastBlock = false;
                    }
                }
                catch (Exception err)
                {
                    // Any failure while writing removes the session entry, marks the record
                    // finished and returns the failure text; the partial file is left as it is.
                    isException = true;
                    HttpContext.Current.Session.Remove(fileGuid);
                    data.IsCompleted = true;
                    data.StatusMessage = string.Format("파일 업로드 실패: {0}", err.Message);
                    jsonResult.Error = true;
                    jsonResult.Message = data.StatusMessage;
                }

                // The last block is recognized only when blockIndex equals the BlockCount stored
                // at prepare time and this chunk succeeded. Earlier chunks return with IsLastBlock
                // false.
                if (fileGuid == data.FileGuid && blockIndex == data.BlockCount && isException == false)
                {
                    data.IsCompleted = true;
                    bool isError = false;

                    try
                    {
                        try
                        {
                            System.TimeSpan ts = DateTime.Now - data.StartTime;
                            string fileLength = Common.Miscellaneous.GetDataAmount(data.FileSize);
                            // For example, a 3072-byte file finished in 2.345 seconds reads
                            // GetDataAmount(3072) in 2.35s., with the stored file name as the
                            // tooltip.
                            data.StatusMessage = string.Format("<span title=\"{2}\">{0} in {1}s.</span>", fileLength, Math.Round(ts.TotalSeconds, 2), fileName);
                        }
                        catch (Exception err)
                        {
                            data.StatusMessage = string.Format("파일 업로드 실패: {0}.", err.Message);
                            isError = true;
                        }
                    }
                    finally
                    {
                        // The queue record is removed whether or not the message step failed, so a
                        // later chunk with the same guid finds no record.
                        if (qMode == FileUploadQueueMode.Session)
                        {
                            HttpContext.Current.Session.Remove(fileGuid);
                        }
                        else if (qMode == FileUploadQueueMode.Database)
                        {
                            this._dacLib = new Common.Database.DacLibrary();

                            if (this._dacLib.DataBaseType == Common.DataBaseType.SqlServer)
                            {
                                this._dacLib.ExecuteNonQuery("FUP_AJAX_FILEUPLOAD", new object[] { "Delete", fileGuid, fileName, -1, -1 });
                            }
                            else
                            {
                                throw new ArgumentException(IXVIVEX.International.LanguageManager.GetString("Not_supported_database_type"));
                            }
                        }
                    }

                    jsonResult.Error = isError;
                    // IsLastBlock becomes true only here, telling the client the file is complete.
                    jsonResult.IsLastBlock = data.IsCompleted;
                    jsonResult.Message = data.StatusMessage;
                }
            }
            catch (Exception err)
            {
                // Failures in reading the request, parsing the mode or loading the queue record
                // end here.
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        [AjaxMethod()]
        public string AjaxDownloadFilesByDownloadManager()
        {
            JsonDownloadFileResult jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = "",
                XmlFileWebUrl = ""
            };

            try
            {
                // One guid names the manifest file and fills its Guid element, so the client can
                // match the two.
                string _guid = Guid.NewGuid().ToString();
                jsonResult.Guid = _guid;

                string uploadPath = HttpContext.Current.Request["UploadPath"];

                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                uploadPath = ConvertBase64ToNormal(uploadPath);
                string json_data = HttpContext.Current.Request["json_data"];
                // Here json_data is a plain JSON list, unlike the single-file endpoints, which
                // decode it first.
                var files = _js.Deserialize<List<DownloadFile>>(json_data);
                var enableOpenFolderButton = HttpContext.Current.Request["EnableOpenFolderButton"];
                var enableChangeFolderButton = HttpContext.Current.Request["EnableChangeFolderButton"];
                var enableCancelButton = HttpContext.Current.Request["EnableCancelButton"];
                var rootFolder = HttpContext.Current.Request["RootFolder"];
                var defaultFolder = HttpContext.Current.Request["DefaultFolder"];
                // DefaultFolder and Message arrive encoded; the button flags and RootFolder arrive
                // as plain text and are copied into the XML unchanged.
                defaultFolder = ConvertBase64ToNormal(defaultFolder);
                var message = HttpContext.Current.Request["Message"];
                message = ConvertBase64ToNormal(message);

                // The upload path is joined with "/", so it must be a logical path. A backslash
                // path would mix separators and SetProperPath would throw. For example, /Upload
                // gives /Upload/_Temp/<yyyyMMdd>/Xml.
                string xmlDirRelative = string.Format("{0}/_Temp/{1}/Xml", uploadPath, DateTime.Now.ToString("yyyyMMdd"));
                string xmlDirPhysical = SetProperPath(xmlDirRelative, true);

                if (System.IO.Directory.Exists(xmlDirPhysical) == false)
                {
                    System.IO.Directory.CreateDirectory(xmlDirPhysical);
                }

                // Add load xml.
                string fileName = string.Format("{0}/{1}.xml", xmlDirRelative, _guid);
                string fileWebUrl = GetFileWebUrl(fileName);
                jsonResult.XmlFileWebUrl = ConvertNormalToBase64(fileWebUrl);

                var downloadManagerData = string.Empty;

                var assem = System.Reflection.Assembly.GetExecutingAssembly();
                var res = "IXVIVEX.Web.Controls.FileUpload.XmlTemplate.DownloadManager.xml";

                // The template is read from the assembly's manifest resources by name; if the name
                // is missing, the stream is null, and the StreamReader constructor throws.
                using (var stream = assem.GetManifestResourceStream(res))
                {
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        downloadManagerData = reader.ReadToEnd();
                    }
                }

                var xd = new System.Xml.XmlDocument();
                xd.LoadXml(downloadManagerData);
                xd.SelectSingleNode("//IXVIVEX/Agent/Guid").InnerText = _guid;
                xd.SelectSingleNode("//IXVIVEX/Agent/Sender").InnerText = "DownloadButton";
                xd.SelectSingleNode("//IXVIVEX/Agent/CreatedDate").InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
                xd.SelectSingleNode("//IXVIVEX/Agent/Message").InnerText = message;

                // The template's first FileInfo node is kept as a pattern and then removed, so
                // only generated items remain. The template must contain at least one such node.
                System.Xml.XmlNodeList xnl = xd.SelectNodes("//IXVIVEX/Agent/Items/FileInfo");
                System.Xml.XmlNode xn = xnl[0].Clone();
                xnl[0].ParentNode.RemoveChild(xnl[0]);
                System.Xml.XmlNode availableFilesNode = xd.SelectSingleNode("//IXVIVEX/Agent/Items");

                foreach (var downloadFile in files)
                {
                    // Each pass clones the previous node, because AppendChild inserts a node only
                    // once; the clone's fields are then overwritten for this file.
                    xn = xn.Clone();
                    xn["FileGuid"].InnerText = downloadFile.FileGuid;
                    xn["FileName"].InnerText = downloadFile.FileName;
                    xn["FileSize"].InnerText = downloadFile.FileSize.ToString();
                    // URLs go into the XML in decoded, plain form.
                    xn["FileWebUrl"].InnerText = ConvertBase64ToNormal(downloadFile.FileWebUrl);
                    xn["Message"].InnerText = string.Empty;
                    availableFilesNode.AppendChild(xn);
                }

                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableOpenFolderButton").InnerText = enableOpenFolderButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableChangeFolderButton").InnerText = enableChangeFolderButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableCancelButton").InnerText = enableCancelButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/RootFolder").InnerText = rootFolder;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/DefaultFolder").InnerText = defaultFolder;

                string base64xml = xd.InnerXml;

                // The whole XML is passed through GetEncryptTripleDES and written as text, without
                // the extra Base64 step of ConvertNormalToBase64.
                base64xml = IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(base64xml);
                System.IO.File.WriteAllText(SetProperPath(fileName, true), base64xml);
            }
            catch (Exception err)
            {
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        [AjaxMethod()]
        public byte[] AjaxDownloadFilesByZip()
        {
            string tempZipFile = string.Empty;
            var jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = "",
                XmlFileWebUrl = ""
            };

            try
            {
                string uploadPath = HttpContext.Current.Request["UploadPath"];

                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                uploadPath = ConvertBase64ToNormal(uploadPath);
                string json_data = HttpContext.Current.Request["json_data"];
                var files = _js.Deserialize<List<DownloadFile>>(json_data);

                using (var ms = new System.IO.MemoryStream())
                {
                    string tempDir = SetProperPath(uploadPath, true);
                    // Temporary zips go under the mapped upload folder as _Temp\<yyyyMMdd>\Zip.
                    tempDir = System.IO.Path.Combine(tempDir, "_Temp", DateTime.Now.ToString("yyyyMMdd"), "Zip");

                    if (System.IO.Directory.Exists(tempDir) == false)
                    {
                        System.IO.Directory.CreateDirectory(tempDir);
                    }

                    tempZipFile = System.IO.Path.Combine(tempDir, Guid.NewGuid().ToString() + ".zip");

                    // leaveOpen keeps the memory stream usable after the archive is disposed.
                    // Disposing the archive completes the zip data, which is why the copy to disk
                    // comes after this block.
                    using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
                    {
                        foreach (var file in files)
                        {
                            string originPath = ConvertBase64ToNormal(file.PhysicalFilePath);

                            // Every decoded path must lie inside the mapped upload folder. One
                            // failing file aborts the whole zip, and the error is only logged.
                            if (IsPathInFolder(originPath, SetProperPath(uploadPath, true)) == false)
                            {
                                throw new ArgumentException(string.Format("다운로드할 파일이 업로드 폴더에 있지 않습니다: {0}", file.FileName));
                            }

                            // Entries are named by the display FileName, so two files with the
                            // same name give two entries with that name.
                            zip.CreateEntryFromFile(originPath, file.FileName, System.IO.Compression.CompressionLevel.Optimal);
                        }
                    }

                    // Write Zip File
                    using (var fileStream = new System.IO.FileStream(tempZipFile, System.IO.FileMode.Create))
                    {
                        ms.Seek(0, System.IO.SeekOrigin.Begin);
                        ms.CopyTo(fileStream);
                    }
                }

                // The zip is read back from disk and written to the response; this method does not
                // delete the temporary file.
                var res = System.IO.File.ReadAllBytes(tempZipFile);
                var fi = new System.IO.FileInfo(tempZipFile);

                HttpContext.Current.Response.Clear();
                // The attachment name is the generated guid name, not a name from the file list.
                HttpContext.Current.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", fi.Name));
                HttpContext.Current.Response.AddHeader("Content-Length", res.Length.ToString());
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.BinaryWrite(res);
            }
            catch (Exception err)
            {
                // Errors are only logged. The method returns null on every path, so the response
                // body is its only output.
                Common.Logger.Error(err);
            }

            return null;
        }

        [AjaxMethod()]
        public string AjaxDownloadFileByDownloadManager()
        {
            var jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = "",
                XmlFileWebUrl = ""
            };

            try
            {
                var _guid = Guid.NewGuid().ToString();
                string uploadPath = HttpContext.Current.Request["UploadPath"];

                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                uploadPath = ConvertBase64ToNormal(uploadPath);
                string json_data = HttpContext.Current.Request["json_data"];
                // Here json_data is a row-link argument, so it is decoded before deserializing.
                json_data = ConvertBase64ToNormal(json_data);
                var file = _js.Deserialize<DownloadFile>(json_data);
                var enableOpenFolderButton = HttpContext.Current.Request["EnableOpenFolderButton"];
                var enableChangeFolderButton = HttpContext.Current.Request["EnableChangeFolderButton"];
                var enableCancelButton = HttpContext.Current.Request["EnableCancelButton"];
                var rootFolder = HttpContext.Current.Request["RootFolder"];
                var defaultFolder = HttpContext.Current.Request["DefaultFolder"];
                defaultFolder = ConvertBase64ToNormal(defaultFolder);
                var message = HttpContext.Current.Request["Message"];
                message = ConvertBase64ToNormal(message);

                string xmlDirRelative = string.Format("{0}/_Temp/{1}/Xml", uploadPath, DateTime.Now.ToString("yyyyMMdd"));
                string xmlDirPhysical = SetProperPath(xmlDirRelative, true);

                if (System.IO.Directory.Exists(xmlDirPhysical) == false)
                {
                    System.IO.Directory.CreateDirectory(xmlDirPhysical);
                }

                // Add load xml.
                string fileName = string.Format("{0}/{1}.xml", xmlDirRelative, _guid);
                string fileWebUrl = GetFileWebUrl(fileName);
                jsonResult.XmlFileWebUrl = ConvertNormalToBase64(fileWebUrl);
                jsonResult.Guid = _guid;

                var downloadManagerData = string.Empty;

                var assem = System.Reflection.Assembly.GetExecutingAssembly();
                var res = "IXVIVEX.Web.Controls.FileUpload.XmlTemplate.DownloadManager.xml";

                using (var stream = assem.GetManifestResourceStream(res))
                {
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        downloadManagerData = reader.ReadToEnd();
                    }
                }

                var xd = new System.Xml.XmlDocument();
                xd.LoadXml(downloadManagerData);
                xd.SelectSingleNode("//IXVIVEX/Agent/Guid").InnerText = _guid;
                // The Sender element tells the agent that this manifest came from a single file
                // link, not the download button.
                xd.SelectSingleNode("//IXVIVEX/Agent/Sender").InnerText = "IndividualFile";
                xd.SelectSingleNode("//IXVIVEX/Agent/CreatedDate").InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
                xd.SelectSingleNode("//IXVIVEX/Agent/Message").InnerText = message;

                var xnl = xd.SelectNodes("//IXVIVEX/Agent/Items/FileInfo");
                var xn = xnl[0].Clone();
                xnl[0].ParentNode.RemoveChild(xnl[0]);
                var availableFilesNode = xd.SelectSingleNode("//IXVIVEX/Agent/Items");

                // A single cloned node is enough because the manifest lists only one file.
                xn = xn.Clone();
                xn["FileGuid"].InnerText = file.FileGuid;
                xn["FileName"].InnerText = file.FileName;
                xn["FileSize"].InnerText = file.FileSize.ToString();
                xn["FileWebUrl"].InnerText = ConvertBase64ToNormal(file.FileWebUrl);
                xn["Message"].InnerText = string.Empty;
                availableFilesNode.AppendChild(xn);

                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableOpenFolderButton").InnerText = enableOpenFolderButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableChangeFolderButton").InnerText = enableChangeFolderButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/EnableCancelButton").InnerText = enableCancelButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/RootFolder").InnerText = rootFolder;
                xd.SelectSingleNode("//IXVIVEX/Agent/DownloadManager/DefaultFolder").InnerText = defaultFolder;

                var base64xml = xd.InnerXml;
                // Written with the same GetEncryptTripleDES step as the multi-file manifest, so
                // both manifests are read the same way.
                base64xml = IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(base64xml);

                System.IO.File.WriteAllText(SetProperPath(fileName, true), base64xml);
            }
            catch (Exception err)
            {
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        [AjaxMethod()]
        public byte[] AjaxDownloadFileByWeb()
        {
            var jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = "",
                XmlFileWebUrl = ""
            };

            try
            {
                string uploadPath = HttpContext.Current.Request["UploadPath"];

                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                string json_data = HttpContext.Current.Request["json_data"];
                json_data = ConvertBase64ToNormal(json_data);
                var file = _js.Deserialize<DownloadFile>(json_data);
                var physicalPath = string.Empty;

                if (string.IsNullOrEmpty(file.PhysicalFilePath))
                {
                    var filewebUrlArr = ConvertBase64ToNormal(file.FileWebUrl).Split('/');
                    string relativePath = "/" + string.Join("/", filewebUrlArr.Skip(3).ToArray());
                    physicalPath = HttpContext.Current.Server.MapPath(relativePath);
                }
                else
                {
                    physicalPath = ConvertBase64ToNormal(file.PhysicalFilePath);
                }

                // The resolved file must lie inside the mapped upload folder before any bytes are
                // read.
                if (IsPathInFolder(physicalPath, SetProperPath(ConvertBase64ToNormal(uploadPath), true)) == false)
                {
                    throw new ArgumentException(string.Format("다운로드할 파일이 업로드 폴더에 있지 않습니다: {0}", file.FileName));
                }

                var res = System.IO.File.ReadAllBytes(physicalPath);

                HttpContext.Current.Response.Clear();
                // The name is percent-encoded for both header forms; for example, my file.txt
                // becomes my%20file.txt.
                HttpContext.Current.Response.AddHeader("content-disposition", string.Format("attachment; filename=\"{0}\"; filename*=UTF-8''{0};", Uri.EscapeDataString(file.FileName)));
                HttpContext.Current.Response.AddHeader("Content-Length", res.Length.ToString());
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.Unicode;
                HttpContext.Current.Response.BinaryWrite(res);
            }
            catch (Exception err)
            {
                // As with the zip download, errors are logged and null is returned; the file bytes
                // go out only through the response.
                Common.Logger.Error(err);
            }

            return null;
        }

        [AjaxMethod()]
        public string AjaxViewDocumentSetup()
        {
            var jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = "",
                XmlFileWebUrl = ""
            };

            try
            {
                string _guid = Guid.NewGuid().ToString();
                jsonResult.Guid = _guid;

                string json_data = HttpContext.Current.Request["json_data"];
                json_data = ConvertBase64ToNormal(json_data);
                var file = _js.Deserialize<DownloadFile>(json_data);
                string uploadPath = HttpContext.Current.Request["UploadPath"];

                if (string.IsNullOrEmpty(uploadPath) == true)
                {
                    throw new ArgumentException(IXVIVEX.International.FileUpload.Language.GetString("UPLOAD_PATH_CANNOT_BE_EMPTY"));
                }

                uploadPath = ConvertBase64ToNormal(uploadPath);
                var enableOpenButton = HttpContext.Current.Request["EnableOpenButton"];
                var enableSaveButton = HttpContext.Current.Request["EnableSaveButton"];
                var enablePrintButton = HttpContext.Current.Request["EnablePrintButton"];
                var enablePreviousButton = HttpContext.Current.Request["EnablePreviousButton"];
                var enableNextButton = HttpContext.Current.Request["EnableNextButton"];
                var enableScreenRatioComboBox = HttpContext.Current.Request["EnableScreenRatioComboBox"];
                var enableZoomOutButton = HttpContext.Current.Request["EnableZoomOutButton"];
                var enableZoomInButton = HttpContext.Current.Request["EnableZoomInButton"];
                var enableSearchButton = HttpContext.Current.Request["EnableSearchButton"];
                var message = HttpContext.Current.Request["Message"];
                // The nine viewer flags are copied into the XML as plain text, while Message
                // arrives encoded.
                message = ConvertBase64ToNormal(message);

                string xmlDirRelative = string.Format("{0}/_Temp/{1}/Xml", uploadPath, DateTime.Now.ToString("yyyyMMdd"));
                string xmlDirPhysical = SetProperPath(xmlDirRelative, true);

                if (System.IO.Directory.Exists(xmlDirPhysical) == false)
                {
                    System.IO.Directory.CreateDirectory(xmlDirPhysical);
                }

                // Add load xml.
                string fileName = string.Format("{0}/{1}.xml", xmlDirRelative, _guid);
                string fileWebUrl = GetFileWebUrl(fileName);
                jsonResult.XmlFileWebUrl = ConvertNormalToBase64(fileWebUrl);

                string extension = System.IO.Path.GetExtension(file.FileName).ToLower();

                // Office documents are first converted to PDF by the ConvertToPdf method of a type
                // from an assembly loaded by name. Any failure, including a missing assembly,
                // reaches the outer catch and returns an error result.
                if (extension == ".doc" || extension == ".docx" || extension == ".xls" || extension == ".xlsx" || extension == ".ppt" || extension == ".pptx")
                {
                    try
                    {
                        var type = System.Reflection.Assembly.Load("IXVIVEX.OpenOffice").GetType("IXVIVEX.OpenOffice.Document");
                        var fun = type.GetMethod("ConvertToPdf");
                        var obj = Activator.CreateInstance(type);

                        object[] objArr = { uploadPath, ConvertBase64ToNormal(file.FileWebUrl).Replace(ServerUrl, "") };
                        var result = fun.Invoke(obj, objArr);
                        // The converter's result is treated as a site-relative path and expanded
                        // back to a full URL, so the viewer opens the PDF instead of the original.
                        var resultPath = GetFileWebUrl(result.ToString());
                        file.FileWebUrl = ConvertNormalToBase64(resultPath);
                    }
                    catch
                    {
                        throw;
                    }
                }

                var documentViewerData = string.Empty;

                var assem = System.Reflection.Assembly.GetExecutingAssembly();
                var res = "IXVIVEX.Web.Controls.FileUpload.XmlTemplate.DocumentViewer.xml";

                using (var stream = assem.GetManifestResourceStream(res))
                {
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        documentViewerData = reader.ReadToEnd();
                    }
                }

                var xd = new System.Xml.XmlDocument();
                xd.LoadXml(documentViewerData);
                xd.SelectSingleNode("//IXVIVEX/Agent/Guid").InnerText = _guid;
                xd.SelectSingleNode("//IXVIVEX/Agent/CreatedDate").InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
                xd.SelectSingleNode("//IXVIVEX/Agent/Message").InnerText = message;

                // The viewer template holds one FileInfo node, which is filled in place instead of
                // being cloned.
                var fileInfoNode = xd.SelectSingleNode("//IXVIVEX/Agent/FileInfo");
                fileInfoNode["FileGuid"].InnerText = file.FileGuid;
                fileInfoNode["FileName"].InnerText = file.FileName;
                fileInfoNode["FileSize"].InnerText = file.FileSize.ToString();
                fileInfoNode["FileWebUrl"].InnerText = ConvertBase64ToNormal(file.FileWebUrl);
                fileInfoNode["Message"].InnerText = string.Empty;

                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableOpenButton").InnerText = enableOpenButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableSaveButton").InnerText = enableSaveButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnablePrintButton").InnerText = enablePrintButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnablePreviousButton").InnerText = enablePreviousButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableNextButton").InnerText = enableNextButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableScreenRatioComboBox").InnerText = enableScreenRatioComboBox;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableZoomOutButton").InnerText = enableZoomOutButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableZoomInButton").InnerText = enableZoomInButton;
                xd.SelectSingleNode("//IXVIVEX/Agent/DocumentViewer/EnableSearchButton").InnerText = enableSearchButton;

                var base64xml = xd.InnerXml;
                // Written with the same GetEncryptTripleDES step as the download manager
                // manifests.
                base64xml = IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(base64xml);

                System.IO.File.WriteAllText(SetProperPath(fileName, true), base64xml);
            }
            catch (Exception err)
            {
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        [AjaxMethod()]
        public string AjaxGetDownloadFile(string json_data)
        {
            var jsonResult = new JsonDownloadFileResult()
            {
                Guid = "",
                Error = false,
                Message = ""
            };

            try
            {
                // Decodes a row-link argument and returns the DownloadFile serialized again as
                // JSON inside Message, so the client parses the reply twice.
                json_data = ConvertBase64ToNormal(json_data);
                var files = _js.Deserialize<DownloadFile>(json_data);

                jsonResult.Message = _js.Serialize(files);
            }
            catch (Exception err)
            {
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }

        /// <summary>
        /// 입력 받은 문자열을 Base64로 암호화 처리해서 반환합니다. Ajax 메서드가 아닙니다: 클라이언트가 업로드 폴더와 파일 경로를 암호화할 수 있으면 안 됩니다.
        /// </summary>
        public string AjaxEncrypt(string data)
        {
            // The encoded string or the error text is returned in Message of a serialized result,
            // the same shape the Ajax endpoints use.
            BaseResult jsonResult = new BaseResult()
            {
                Guid = "",
                Error = false,
                Message = ""
            };

            try
            {
                jsonResult.Message = ConvertNormalToBase64(data);
            }
            catch (Exception err)
            {
                jsonResult.Error = true;
                jsonResult.Message = err.Message;
            }

            return _js.Serialize(jsonResult);
        }
    }
}
