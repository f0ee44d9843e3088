<%@ Page Language="C#" Inherits="_Default" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="IXVIVEX.Web.Controls" %>
<script runat="server">
    void Tree_Load(object sender, EventArgs e)
    {
        DataTable menu = new DataTable();
        foreach (string column in new[] { "ID", "NAME", "URL", "PID", "NOTE" }) menu.Columns.Add(column);
        menu.Rows.Add("1", "Pages", "", "", "sample pages");
        menu.Rows.Add("2", "Messages", "Messages.aspx", "1", "message box and notification bar");
        menu.Rows.Add("3", "Base page", "Base.aspx", "1", "licence check");
        menu.Rows.Add("4", "Home", "Default.aspx", "", "this page");
        Tree.DataSource = menu;
        Tree.DataBind();
    }

    void Words_Init(object sender, EventArgs e)
    {
        Words.WordList = new System.Collections.Generic.List<WordItem> {
            new WordItem { Word = "만", Description = "10,000" },
            new WordItem { Word = "억", Description = "100,000,000" } };
    }

    // the upload folder comes from web.config (<fileUpload uploadDirectory="~/upload">)
    void Files_Init(object sender, EventArgs e)
    {
        ((IXVIVEX.Web.Controls.FileUpload)sender).ServerFolder.UploadPath = IXVIVEX.Common.WebConfiguration.Settings.FileUpload.UploadDirectory;
    }

    // the download lists show the files under the upload folder (but its _Temp)
    void Downloads_Load(object sender, EventArgs e)
    {
        string folder = IXVIVEX.Common.WebConfiguration.Settings.FileUpload.UploadDirectory.TrimEnd('/'), root = Server.MapPath(folder);
        var files = new System.Collections.Generic.List<object>();
        foreach (string path in System.IO.Directory.GetFiles(root, "*", System.IO.SearchOption.AllDirectories))
        {
            string name = path.Substring(root.Length + 1).Replace('\\', '/');
            if (name.StartsWith("_Temp/")) continue;
            files.Add(new { FileGuid = name, FileName = System.IO.Path.GetFileName(path), FileSize = new System.IO.FileInfo(path).Length,
                LogicalFilePath = VirtualPathUtility.ToAbsolute(folder + "/" + name), PhysicalFilePath = folder + "/" + name });
        }
        ((IXVIVEX.Web.Controls.FileUpload)sender).DataSource = files;
        ((IXVIVEX.Web.Controls.FileUpload)sender).DataBind();
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title></title>
    <script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p><ix:Label ID="AmountLabel" runat="server" Text="Amount" ShowDot="true" Compulsory="true" ShowHelp="true" HelpMessage="Whole numbers only" />
            <ix:TextBox ID="Amount" runat="server" ImeMode="Integer" />
            <span id="Posted"><%= IsPostBack ? Amount.Text : "" %></span></p>
        <p><ix:HyperLink ID="Link" runat="server" Text="Messages" NavigateUrl="~/Messages.aspx" ShowDot="true" />
            <ix:LinkButton ID="Post" runat="server" Text="Post back" ShowDot="true" /></p>
        <ix:RadioButtonList ID="Choice" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="A" Selected="True">Card</asp:ListItem>
            <asp:ListItem Value="B">Cash</asp:ListItem>
        </ix:RadioButtonList>
        <p><ix:AutoDescription ID="Words" runat="server" OnInit="Words_Init" /></p>
        <ix:TreeViewMenu ID="Tree" runat="server" OnLoad="Tree_Load" />
        <asp:Button ID="TestButton" runat="server" Text="Test" OnClick="TestButton_Click" />
        <asp:ScriptManager ID="Scripts" runat="server" />
        <ix:FileUpload ID="Uploader" runat="server" FileUploadQueueMode="Session" UseIxvivexAgent="false" Width="600px" OnInit="Files_Init">
            <ServerFolder SubFolderFormat="yyyyMMdd" />
            <Limit TotalFilesCount="5" IndividualFileLength="1" IndividualFileUnit="MB" TotalFilesLength="2" TotalFilesUnit="MB" PermittedExtensions="txt,bin,jpg,png,pdf,zip" />
        </ix:FileUpload>
        <ix:FileUpload ID="Downloads" runat="server" UseIxvivexAgent="false" Width="600px" OnInit="Files_Init" OnLoad="Downloads_Load" />
        <ix:FileUpload ID="AgentDownloads" runat="server" UseIxvivexAgent="true" IndividualFileClickMode="DownloadManager" Width="600px" OnInit="Files_Init" OnLoad="Downloads_Load" />
        <ix:FileUpload ID="DocViewer" runat="server" UseIxvivexAgent="true" IndividualFileClickMode="DocumentViewer" Width="600px" OnInit="Files_Init" OnLoad="Downloads_Load" />
    </form>
</body>
</html>
