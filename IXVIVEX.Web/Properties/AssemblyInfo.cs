using System.Web.UI;

[assembly: WebResource("IXVIVEX.Web.Resources.Scripts.Common.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Resources.Scripts.MessageBox.min.js", "text/javascript")]
[assembly: WebResource("IXVIVEX.Web.Resources.Css.MessageBox.css", "text/css")]
[assembly: WebResource("IXVIVEX.Web.Resources.Scripts.NotificationBar.min.js", "text/javascript")]
