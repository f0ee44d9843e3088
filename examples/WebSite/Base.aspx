<%@ Page Language="C#" Inherits="IXVIVEX.Web.BasePage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Base</title>
    <script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="button" value="MessageBox" onclick="MessageBox('BasePage', document.title);" />
        <input type="button" value="NotificationBar" onclick="$.NotificationBar('BasePage');" />
    </form>
</body>
</html>
