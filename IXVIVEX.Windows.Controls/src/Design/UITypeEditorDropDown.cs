using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace IXVIVEX.Windows.Controls.Design {
    /// <summary>
    /// Base class of the designer drop-down editors: lists the grid's columns in a CheckedListBox and
    /// returns the checked ones as a Collection of DataGridViewColumn.
    /// </summary>
    public class UITypeEditorDropDown : UITypeEditor {
        /// <summary>
        /// Width of the CheckedListBox shown in the drop-down.
        /// </summary>
        protected int CheckControlWidth { get; set; }

        public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value) {
            IWindowsFormsEditorService service = provider == null ? null : provider.GetService (typeof (IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // The grid itself (MergeColumns) or the grid of a band column (TargetColumns).
            System.Windows.Forms.DataGridView grid = context == null ? null : context.Instance as System.Windows.Forms.DataGridView;
            if (grid == null && context != null && context.Instance is DataGridViewColumn)
                grid = ((DataGridViewColumn)context.Instance).DataGridView;
            if (service == null || grid == null)
                return value;

            Collection<DataGridViewColumn> selected = value as Collection<DataGridViewColumn> ?? new Collection<DataGridViewColumn> ();
            CheckedListBox list = new CheckedListBox { Width = CheckControlWidth, CheckOnClick = true };
            foreach (DataGridViewColumn column in grid.Columns)
                list.Items.Add (column.Name, selected.Contains (column));
            service.DropDownControl (list);

            Collection<DataGridViewColumn> result = new Collection<DataGridViewColumn> ();
            foreach (string name in list.CheckedItems)
                result.Add (grid.Columns[name]);
            return result;
        }
    }
}
