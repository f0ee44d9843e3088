/*
 * Builds a sample BaseForm with a text box, a combo box filled from a two-row DataTable, a grid
 * bound to that table and a button that passes an exception to the form's Error method, then runs
 * it from Main and reports any escaping exception to standard error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IXVIVEX.Windows;
using IXVIVEX.Windows.Controls;

namespace WinFormsSample
{
    /// <summary>
    /// The shortest program on IXVIVEX.Windows: a BaseForm holding the framework's controls.
    /// </summary>
    public class SampleForm : BaseForm
    {
        public SampleForm()
        {
            Text = "IXVIVEX sample";
            var table = new DataTable();
            table.Columns.Add("CODE");
            table.Columns.Add("NAME");
            table.Rows.Add("A", "Alpha");
            table.Rows.Add("B", "Beta");

            var textBox = new IXVIVEX.Windows.Controls.TextBox { ImeMode = IXVIVEX.Windows.Controls.ImeMode.Decimal, Text = "1234567.5", Top = 10, Left = 10 };
            var comboBox = new IXVIVEX.Windows.Controls.ComboBox { Top = 40, Left = 10 };
            var grid = new IXVIVEX.Windows.Controls.DataGridView { Top = 70, Left = 10, Width = 400, DataSource = table };
            var button = new IXVIVEX.Windows.Controls.Button { Text = "Error", Top = 230, Left = 10 };
            button.Click += (s, e) => Error(new InvalidOperationException("Sample error"));
            Controls.AddRange(new Control[] { textBox, comboBox, grid, button });
            // The combo box gets a copy of the table, so it and the grid are bound to separate
            // DataTable objects.
            SetListItem(comboBox, table.Copy(), "CODE", "NAME", true);
        }

        /// <summary>
        /// Exit code 0 means the form ran and was closed; 1 means an exception escaped.
        /// </summary>
        [STAThread]
        public static int Main()
        {
            try
            {
                Application.Run(new SampleForm());
                return 0;
            }
            catch (Exception ex)
            {
                // Without a licence the BaseForm constructor refuses with a SecurityException.
                Console.Error.WriteLine(ex.GetType().FullName + ": " + ex.Message);
                return 1;
            }
        }
    }
}
