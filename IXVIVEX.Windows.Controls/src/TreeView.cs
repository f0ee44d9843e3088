/*
 * Subclasses the WinForms TreeView without adding any behaviour or state.
 */
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class TreeView : System.Windows.Forms.TreeView
    {
        public TreeView()
        {
        }
    }
}
