/*
 * Renders a div container, with class bn-TreeViewMenu by default, and on DataBind turns a
 * DataTable of menu rows into nested JSON that a document-ready script hands to the client-side
 * $.TreeViewMenu object. Rows whose PID is an empty string become roots, and GenerateJSON
 * recursively selects the rows whose PID equals each row's ID and nests them under "Children".
 * Editable, Collapsed and Callback are written as assignments placed before the client DataBind
 * call. CreateChildControls registers the shared and control scripts, the stylesheet and a
 * localized message object in the page head.
 */
using System.Data;
using System.ComponentModel;
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXVIVEX.International;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// Client-Side에서 트리형태의 메뉴를 구성하기 위한 컨트롤.
    /// TreeViewMenu 메뉴 항목들을 선언(혹은 데이터바인딩)한 후, TreeViewMenu 컨트롤의 DataBind를 하면,
    /// 완성된 형태의 트리 메뉴를 브라우저에서 확인하실 수 있습니다.
    /// 데이터바인딩을 할 경우에는 DataTable형식으로 바인딩하실 수 있습니다.
    /// 데이터 테이블을 반드시 ID(아이디), NAME(이름), URL(경로), PID(상위 ID), NOTE(설명) 항목들을 가지고 있어야 합니다.
    /// PID와 ID는 연결되어 있어, DataTable이 알아서 하위노드를 찾아 상위 노드의 children 항목으로 넣습니다.
    /// TreeViewMenu 컨트롤을 이용하기 위해서는 함께 제공되는 TreeViewMenu.js 파일에 포함되어 있는 메서드들을 활용해야 합니다.
    /// </summary>
    [DefaultProperty("Height"),
    AspNetHostingPermission(
        SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(
        SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    ToolboxData("<{0}:TreeViewMenu runat=\"server\" />"),
    ToolboxBitmap(typeof(TreeViewMenu), "TreeViewMenu.TreeViewMenu.bmp"),
    Designer(typeof(TreeViewMenuDesigner))]
    public class TreeViewMenu : WebControl
    {
        /// <summary>
        /// The backing fields start at their zero values, Collapsed.Collapsed, false and
        /// Skin.Vista, which are the same values the DefaultValue attributes declare.
        /// </summary>
        private Collapsed _collapsed;
        private bool _editable;
        private Skin _skin;

        /// <summary>
         /// TreeViewMenu 생성자
         /// </summary>
        public TreeViewMenu()
        {
            // Sets the default class; a CssClass given in markup replaces it afterwards.
            CssClass = "bn-TreeViewMenu";
        }

        /// <summary>
        /// JavaScript 콜백 함수를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("JavaScript 콜백 함수를 가져오거나 저장합니다.")]
        public string Callback { get; set; }

        /// <summary>
        /// TreeViewMenu의 DataSource를 가져오거나 저장합니다.
        /// JavaScript에서 DataSource를 지정하실 때에는 json 데이터 형식으로 지정하시고,
        /// C#에서 지정할 때에는 DataTable 형태로 지정하세요.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("TreeViewMenu의 DataSource를 가져오거나 저장합니다. JavaScript에서 DataSource를 지정하실 때에는 json 데이터 형식으로 지정하시고, C#에서 지정할 때에는 DataTable 형태로 지정하세요.")]
        public object DataSource { get; set; }

        /// <summary>
        /// TreeViewMenu가 출력될 때, 자식 노드들의 확장/축소 여부를 지정할 수 있습니다.
        /// </summary>
        [DefaultValue(Collapsed.Collapsed),
        Category("IXVIVEX Framework"),
        Description("TreeViewMenu가 출력될 때, 자식 노드들의 확장/축소 여부를 지정할 수 있습니다.")]
        public Collapsed Collapsed
        {
            get { return _collapsed; }
            set { _collapsed = value; }
        }

        /// <summary>
        /// TreeViewMenu의 항목들을 수정할 수 있는지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false"),
        Category("IXVIVEX Framework"),
        Description("TreeViewMenu의 항목들을 수정할 수 있는지 여부를 가져오거나 저장합니다.")]
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }

        /// <summary>
        /// TreeViewMenu의 높이를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("TreeViewMenu의 높이를 가져오거나 저장합니다.")]
        public override Unit Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// TreeViewMenu의 스킨을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(Skin.Vista),
        Category("IXVIVEX Framework"),
        Description("TreeViewMenu의 스킨을 가져오거나 저장합니다.")]
        public Skin Skin
        {
            get { return _skin; }
            set { _skin = value; }
        }

        /// <summary>
        /// TreeViewMenu의 넓이를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("TreeViewMenu의 넓이를 가져오거나 저장합니다.")]
        public override Unit Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// TreeViewMenu에 데이터를 바인딩합니다.
        /// </summary>
        [Bindable(true),
        Category("IXVIVEX Framework"),
        Description("TreeViewMenu에 데이터를 바인딩합니다."),
        Localizable(true)]
        public override void DataBind()
        {
            // The base DataBind runs first, so data-binding expressions on the control are
            // resolved before the table is read.
            base.DataBind();

            ClientScriptManager cs = Page.ClientScript;
            // DataSource must be a DataTable: any other type throws InvalidCastException here, and
            // a null source fails at the Select call below; GenerateJSON reads the columns ID,
            // NAME, URL, PID and NOTE.
            DataTable table = (DataTable)DataSource;
            // Only rows whose PID equals the empty string are roots; a row whose PID matches no ID
            // in the table is never reached.
            DataRow[] parentMenu = table.Select(@"PID = ''");

            StringBuilder sb = new StringBuilder();

            string jsonData = GenerateJSON(parentMenu, table, sb);
            // The JSON is escaped with JavaScriptStringEncode and embedded in a single-quoted
            // literal, so the client gets text in data, not a parsed object.
            string jsonDataScript = "var data = '" + HttpUtility.JavaScriptStringEncode(jsonData) + "';";
            string collapseScript = string.Empty;
            if (this.Collapsed == Collapsed.Collapsed)
            {
                collapseScript = "$.TreeViewMenu.Collapsed = true;";
            }
            else
            {
                collapseScript = "$.TreeViewMenu.Collapsed = false;";
            }

            string initTreeScript = "$.TreeViewMenu.ContainerID = \"" + this.ClientID + "\";";
            string setDataSourceScript = "$.TreeViewMenu.DataSource = data;";
            string editableScript = string.Empty;
            if (Editable)
            {
                editableScript = "$.TreeViewMenu.Editable = true;";
            }
            // Callback is inserted as raw script, e.g. Callback "onMenuClick" gives
            // $.TreeViewMenu.Callback = onMenuClick;, so it must be a valid JavaScript expression.
            string callbackScript = string.IsNullOrEmpty(Callback) ? "" : "$.TreeViewMenu.Callback = " + Callback + ";";
            string bindDataScript = "$.TreeViewMenu.DataBind();";

            // All settings are assigned before $.TreeViewMenu.DataBind() runs, inside a
            // document-ready handler, so the client bind sees the container id, the data and the
            // options.
            string script =
                "$(document).ready(function () { " +
                jsonDataScript +
                editableScript +
                collapseScript +
                initTreeScript +
                setDataSourceScript +
                callbackScript +
                bindDataScript + " });";

            // The key is fixed at TreeViewMenuInitialize for this type, and ClientScriptManager
            // ignores a later block with the same type and key, so per page only the first
            // DataBind's script is written.
            cs.RegisterClientScriptBlock(this.GetType(), "TreeViewMenuInitialize", script, true);
        }

        protected override void CreateChildControls()
        {
            // Registers the shared script, then the control's script and stylesheet, then a global
            // TreeViewMenuMessage object of localized strings, all in the page head.
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.Resources.Scripts.Common.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.TreeViewMenu.TreeViewMenu.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Controls.TreeViewMenu.TreeViewMenu.css",
                ResourceType.Css, false);

            string TreeViewMenuMessage = "TreeViewMenuMessage = ";
            TreeViewMenuMessage += LanguageManager.GetResourceJsonKeyValue(global::IXVIVEX.International.TreeViewMenu.Resource.ResourceManager);

            ResourceHelper.RegisterClientScriptResourceInHead(this, "TreeViewMenuMessage", TreeViewMenuMessage,
                ResourceType.JavaScript, false);

            base.CreateChildControls();
        }

        protected override HtmlTextWriterTag TagKey
        {
            // The control renders as a div whose id is ClientID, the same id the init script
            // assigns to $.TreeViewMenu.ContainerID.
            get { return HtmlTextWriterTag.Div; }
        }

        private string GenerateJSON(DataRow[] menu, DataTable table, StringBuilder sb)
        {
            // AppendLine adds a line break after "["; the Replace at the end strips every \r\n, so
            // the returned JSON is a single line.
            sb.AppendLine("[");

            if (menu.Length > 0)
            {
                int i = 0;
                foreach (DataRow row in menu)
                {
                    string id = row["ID"].ToString();
                    string name = row["NAME"].ToString();
                    string url = row["URL"].ToString();
                    string pid = row["PID"].ToString();
                    string note = row["NOTE"].ToString();

                    string json = string.Empty;

                    // The first object opens with "{" and later ones with ", {", which gives a
                    // comma-separated array.
                    if (i == 0)
                    {
                        json = "{";
                    }
                    else
                    {
                        json = ", {";
                    }

                    // Each value goes through JavaScriptStringEncode, so quotes and backslashes in
                    // the data cannot end a JSON string early; e.g. a NAME of He said "Hi" becomes
                    // He said \"Hi\".
                    json += string.Format("\"ID\":\"{0}\", \"NAME\":\"{1}\", \"URL\":\"{2}\", \"PID\":\"{3}\", \"NOTE\":\"{4}\"",
                        HttpUtility.JavaScriptStringEncode(id),
                        HttpUtility.JavaScriptStringEncode(name),
                        HttpUtility.JavaScriptStringEncode(url),
                        HttpUtility.JavaScriptStringEncode(pid),
                        HttpUtility.JavaScriptStringEncode(note));
                    sb.Append(json);

                    // Children are the rows whose PID equals this row's ID, with single quotes
                    // doubled for the DataTable filter syntax; e.g. the ID O'Neil gives the filter
                    // PID = 'O''Neil'.
                    DataRow[] childMenu = table.Select(string.Format("PID = '{0}'", id.Replace("'", "''")));

                    if (childMenu.Length > 0)
                    {
                        // The child call gets a fresh builder, so what it returns is only the
                        // child array, which is appended under "Children"; a row with no children
                        // gets no Children key. Example: root A with child B yields
                        // [{"ID":"A",...,"Children":[{"ID":"B",...}]}].
                        StringBuilder childSB = new StringBuilder();

                        sb.Append(", \"Children\":");
                        sb.Append(GenerateJSON(childMenu, table, childSB));
                        sb.Append("");
                    }

                    sb.Append("}");
                    i++;
                }
            }

            sb.Append("]");

            // The whole builder is returned, so a caller must pass in an empty one.
            return sb.ToString().Replace("\r\n", "");
        }

        private string GenerateUL(DataRow[] menu, DataTable table, StringBuilder sb)
        {
            sb.AppendLine("<ul>");

            if (menu.Length > 0)
            {
                foreach (DataRow row in menu)
                {
                    string url = row["URL"].ToString();
                    string text = row["NAME"].ToString();
                    string id = row["ID"].ToString();

                    string li = string.Format("<li><div>{1}</div>", url, text);
                    sb.Append(li);

                    DataRow[] childMenu = table.Select(string.Format("PID = '{0}'", id.Replace("'", "''")));

                    if (childMenu.Length > 0)
                    {
                        StringBuilder childSB = new StringBuilder();

                        sb.Append(GenerateUL(childMenu, table, childSB));
                    }

                    sb.Append("</li>");
                }
            }

            sb.Append("</ul>");
            return sb.ToString();
        }
    }
}
