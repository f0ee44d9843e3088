<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="TestButton" runat="server" Text="Test" OnClick="TestButton_Click" />
    </form>
</body>
</html>
