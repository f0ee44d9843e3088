using System.Web.UI;

[assembly: WebResource("IXVIVEX.Web.Controls.Resources.Scripts.Common.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Controls.Resources.Images.icon_dot.gif", "image/gif")]
[assembly: WebResource("IXVIVEX.Web.Controls.Resources.Images.help.png", "image/png")]
[assembly: WebResource("IXVIVEX.Web.Controls.TextBox.TextBox.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Controls.TextBox.TextBox.css", "text/css")]
[assembly: WebResource("IXVIVEX.Web.Controls.Label.Label.css", "text/css")]
[assembly: WebResource("IXVIVEX.Web.Controls.RadioButton.RadioButton.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Controls.RadioButton.RadioButton.css", "text/css")]
[assembly: WebResource("IXVIVEX.Web.Controls.AutoDescription.AutoDescription.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Controls.AutoDescription.AutoDescription.css", "text/css")]
[assembly: WebResource("IXVIVEX.Web.Controls.TreeViewMenu.TreeViewMenu.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Controls.TreeViewMenu.TreeViewMenu.css", "text/css")]
