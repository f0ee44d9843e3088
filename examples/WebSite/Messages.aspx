<%@ Page Language="C#" %>
<script runat="server">
    string Url(string Name)
    {
        return ClientScript.GetWebResourceUrl(typeof(IXVIVEX.Web.ResourceHelper), "IXVIVEX.Web.Resources." + Name);
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>Messages</title>
    <script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
    <script type="text/javascript" src="<%= Url("Scripts.Common.min.js") %>"></script>
    <script type="text/javascript" src="<%= Url("Scripts.MessageBox.min.js") %>"></script>
    <link rel="stylesheet" type="text/css" href="<%= Url("Css.MessageBox.css") %>" />
    <script type="text/javascript" src="<%= Url("Scripts.NotificationBar.min.js") %>"></script>
</head>
<body>
    <input type="button" value="MessageBox" onclick="MessageBox('Message text', document.title);" />
    <input type="button" value="NotificationBar" onclick="$.NotificationBar('Notification text');" />
</body>
</html>
