/*
 * Builds the HTML a visual designer shows for a TreeViewMenu at design time, as one string holding
 * nested ul/li lists inside a div. It reads the component's CssClass and DataSource. A null
 * DataSource gives a fixed two-node sample. Any other value is cast to a DataTable, and each row's
 * NAME column becomes a list item.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Security.Permissions;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// TreeViewMenu 컨트롤의 Designer 속성을 정의
    /// HTML 보기에서 TreeViewMenu를 디자인할 수 있도록 설정
    /// </summary>
    public class TreeViewMenuDesigner : ControlDesigner
    {
        #region Rendering
        /// <summary>
        /// Design-time only. Shows a fixed sample tree when there is no DataSource.
        /// </summary>
        public override string GetDesignTimeHtml()
        {
            StringBuilder sb = new StringBuilder();
            // The div id is the fixed literal TreeViewMenu1 in both branches, and the class comes
            // from CssClass.
            string tag = "<div id=\"" + "TreeViewMenu1" + "\" runat=\"server\" class=\"" + ((TreeViewMenu)this.Component).CssClass + "\">";

            if (((TreeViewMenu)this.Component).DataSource == null)
            {
                // AppendLine adds its own line break after each explicit \n, so blank lines appear
                // between elements, which HTML ignores.
                sb.AppendLine(tag + " \n");
                sb.AppendLine("  <ul> \n");
                sb.AppendLine("    <li><div>Node1</div> \n");
                sb.AppendLine("      <ul> \n");
                sb.AppendLine("        <li><div>Item1</div></li> \n");
                sb.AppendLine("        <li><div>Item2</div></li> \n");
                sb.AppendLine("        <li><div>Item3</div></li> \n");
                sb.AppendLine("        <li><div>Item4</div></li> \n");
                sb.AppendLine("      </ul> \n");
                sb.AppendLine("    </li> \n");
                sb.AppendLine("    <li><div>Node2</div> \n");
                sb.AppendLine("      <ul> \n");
                sb.AppendLine("        <li><div>Item1</div></li> \n");
                sb.AppendLine("        <li><div>Item2</div></li> \n");
                sb.AppendLine("        <li><div>Item3</div></li> \n");
                sb.AppendLine("        <li><div>Item4</div></li> \n");
                sb.AppendLine("      </ul> \n");
                sb.AppendLine("    </li> \n");
                sb.AppendLine("  </ul> \n");
                sb.AppendLine("</div>");
            }
            else
            {
                // With data, NAME is listed for every row in one flat list, without PID nesting.
                System.Data.DataTable dt = (System.Data.DataTable)((TreeViewMenu)this.Component).DataSource;

                sb.AppendLine(tag + " \n");
                sb.AppendLine("  <ul> \n");

                // Rows are listed in table order. A DataSource that is not a DataTable fails at
                // the cast, and a table with no NAME column throws at the indexer.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.AppendLine("    <li><div>" + dt.Rows[i]["NAME"].ToString() + "</div></li> \n");
                }

                sb.AppendLine("  </ul> \n");
                sb.AppendLine("</div>");
            }

            return sb.ToString();
        }
        #endregion
    }
}
