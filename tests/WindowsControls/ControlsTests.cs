/*
 * Tests the custom WinForms controls: number formatting and watermark in the text box, numbering,
 * merging, banding, checking and copying in the grid, the progress label, date picker, closable
 * tabs, cookie parsing and the licence check. Most tests show a form through UiThread.Run and do
 * their checks inside OnUi, on the form's thread. Painting is checked by drawing into bitmaps and
 * sampling pixels, and protected handlers such as OnPaint, OnLeave, OnClick and OnMouseClick are
 * reached by reflection or small subclasses.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using C = IXVIVEX.Windows.Controls;

namespace IXVIVEX.Tests.WindowsControls
{
    [Collection("Licence context")]
    public class ControlsTests
    {
        /// <summary>
        /// Exposes the protected OnPaint by drawing the box onto a white bitmap of its own size, so
        /// the watermark can be checked without a screen.
        /// </summary>
        class PaintedTextBox : C.TextBox
        {
            public Bitmap Paint()
            {
                var bmp = new Bitmap(Width, Height);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return bmp;
            }
        }

        /// <summary>
        /// Raises a left click at a chosen point through the protected OnMouseClick, as a user
        /// click on a tab would.
        /// </summary>
        class ClickedTabControl : C.TabControl
        {
            public void ClickAt(Point p) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
        }

        [Fact]
        public void TextBoxShowsSeparatorsWatermarkAndMarker()
        {
            var form = new Form();
            // In Decimal mode the box shows grouped digits; the checks read SelectedText after
            // SelectAll to see what is displayed, while Text keeps the bare value.
            var number = new C.TextBox { ImeMode = C.ImeMode.Decimal, Width = 150 };
            var empty = new PaintedTextBox { WaterMarkText = "type here", Compulsory = true, Top = 30, Width = 150 };
            form.Controls.Add(number);
            form.Controls.Add(empty);
            UiThread.Run(form, f => UiThread.OnUi(form, () =>
            {
                number.Text = "1234567.5";
                number.SelectAll();
                Assert.Equal("1,234,567.5", number.SelectedText);
                Assert.Equal("1234567.5", number.Text);
                Assert.Equal(HorizontalAlignment.Right, number.TextAlign);
                // 12345678901 is past Int32.MaxValue (2147483647), and the grouping must still
                // cover every digit.
                number.Text = "12345678901.5";
                number.SelectAll();
                Assert.Equal("12,345,678,901.5", number.SelectedText);

                // Leaving the box formats a whole part past Int32 and keeps a decimal typed from its dot.
                Action<C.ImeMode, string> leave = (mode, typed) =>
                {
                    // Setting Default first stores the raw string unformatted; the mode is set
                    // after, and the protected OnLeave is invoked by reflection as if focus left.
                    number.ImeMode = C.ImeMode.Default;
                    number.Text = typed;
                    number.ImeMode = mode;
                    typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(number, new object[] { EventArgs.Empty });
                    number.SelectAll();
                };
                leave(C.ImeMode.Integer, "12345678901");
                Assert.Equal("12,345,678,901", number.SelectedText);
                // The decimal case keeps ".5" as typed, with no zero added in front.
                leave(C.ImeMode.Decimal, ".5");
                Assert.Equal(".5", number.SelectedText);

                // The empty box paints its watermark in the default colour (Silver).
                using (var bmp = empty.Paint())
                {
                    // Looks for any pixel that is not near-white and has red and blue within 20 of
                    // each other, which Silver (192, 192, 192) meets and the white background does
                    // not.
                    var pixels = from x in Enumerable.Range(0, bmp.Width) from y in Enumerable.Range(0, bmp.Height) select bmp.GetPixel(x, y);
                    Assert.Contains(pixels, p => p.R < 240 && Math.Abs(p.R - p.B) < 20);
                }
                return 0;
            }));
        }

        [Fact]
        public void DataGridViewNumbersMergesChecksAndCopies()
        {
            var form = new Form { Width = 400, Height = 300 };
            // ShowHeaderCheckBox gives the grid a "__CHK" column and a header check box, both used
            // below.
            var grid = new C.DataGridView { AutoGenerateColumns = true, ShowHeaderCheckBox = true };
            form.Controls.Add(grid);
            var table = new DataTable();
            table.Columns.Add("G");
            table.Columns.Add("N", typeof(int));
            table.Rows.Add("a", 1);
            table.Rows.Add("a", 2);
            table.Rows.Add("b", 3);
            UiThread.Run(form, f => UiThread.OnUi(form, () =>
            {
                grid.DataSource = table;
                // Row headers count down: with three rows the first shows 3 and the last 1.
                Assert.Equal(new object[] { "3", "2", "1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value));

                // Column G merged: no grid line between its two "a" rows, while column N keeps its line.
                grid.AddMerge(grid.Columns["G"]);
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    // One pixel above row 1's top edge is the line between rows 0 and 1.
                    int y = grid.GetRowDisplayRectangle(1, true).Top - 1;
                    var g = grid.GetColumnDisplayRectangle(grid.Columns["G"].Index, true);
                    var n = grid.GetColumnDisplayRectangle(grid.Columns["N"].Index, true);
                    // Colours are compared by ARGB, since Color equality also compares names.
                    Assert.Equal(grid.GridColor.ToArgb(), bmp.GetPixel(n.X + n.Width / 2, y).ToArgb());
                    Assert.NotEqual(grid.GridColor.ToArgb(), bmp.GetPixel(g.X + g.Width / 2, y).ToArgb());
                }

                // A band over N takes the top of N's header (not of the check box column's, whose
                // Index N's DisplayIndex equals), while G's header keeps its plain colour there.
                var band = new C.DataGridView.DataGridViewBandColumn { HeaderText = "band" };
                band.Columns.Add(grid.Columns["N"]);
                grid.AddBand(band);
                // The size mode must allow a set height before ColumnHeadersHeight is changed, or
                // the new height would not hold.
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                grid.ColumnHeadersHeight = 50;
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    var g = grid.GetCellDisplayRectangle(grid.Columns["G"].Index, -1, true);
                    var n = grid.GetCellDisplayRectangle(grid.Columns["N"].Index, -1, true);
                    // Sampled 4 pixels inside the top-left corner of each header, where the band
                    // covers N.
                    Assert.NotEqual(bmp.GetPixel(g.X + 4, g.Y + 4).ToArgb(), bmp.GetPixel(n.X + 4, n.Y + 4).ToArgb());
                }

                // Clicking the header check box checks every row.
                var header = grid.Controls.OfType<C.CheckBox>().Single();
                // OnClick is protected, so it is invoked by reflection, as a click on the box
                // would run it.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(header, new object[] { EventArgs.Empty });
                Assert.True(header.Checked);
                // The check writes through to the bound DataTable, which now has a "__CHK" column
                // set true in each row.
                Assert.All(table.Rows.Cast<DataRow>(), r => Assert.True((bool)r["__CHK"]));

                // Copy gives a grid with the same columns over its own copy of the rows.
                var copy = grid.Copy();
                // Column names, "__CHK" among them, must match in order.
                Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name), copy.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                var copied = (DataTable)copy.DataSource;
                Assert.Equal(new object[] { "a", "a", "b" }, copied.Rows.Cast<DataRow>().Select(r => r["G"]));
                // Changing the copy's first row leaves the source table as it was, so the copy
                // holds its own rows.
                copied.Rows[0]["G"] = "z";
                Assert.Equal("a", table.Rows[0]["G"]);
                return 0;
            }));
        }

        /// <summary>
        /// Public with a public property, so binding the list below can generate a G column from
        /// it.
        /// </summary>
        public class Item { public string G { get; set; } }

        [Fact]
        public void DataGridViewBindsBeforeHandleClearsAndTakesLists()
        {
            var form = new Form { Width = 400, Height = 300 };
            var grid = new C.DataGridView { AutoGenerateColumns = true, ShowHeaderCheckBox = true };
            form.Controls.Add(grid);
            var table = new DataTable();
            table.Columns.Add("G");
            table.Rows.Add("a");
            // Bound as in a form's constructor, before the grid has a handle.
            grid.DataSource = table;
            UiThread.Run(form, f => UiThread.OnUi(form, () =>
            {
                // Bound before the handle, the grid still has the check column and one header
                // check box once shown.
                Assert.True(grid.Columns.Contains("__CHK"));
                Assert.Single(grid.Controls.OfType<C.CheckBox>());

                // Null clears the grid, which then takes rows by hand; a list then binds and merges
                // (with the new row shown).
                grid.DataSource = null;
                Assert.Empty(grid.Rows.Cast<DataGridViewRow>());
                // Clicking the header box with no rows and no data source must not throw.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.Controls.OfType<C.CheckBox>().Single(), new object[] { EventArgs.Empty });
                grid.Columns.Add("X", "X");
                grid.Rows.Add("x");
                // Without a data source the grid takes columns and rows added by hand.
                Assert.Equal("x", grid.Rows[0].Cells["X"].Value);
                grid.Columns.Clear();
                grid.ShowHeaderCheckBox = false;
                // AllowUserToAddRows adds a new row at the end, which the count below includes.
                grid.AllowUserToAddRows = true;
                var list = new System.ComponentModel.BindingList<Item> { new Item { G = "a" }, new Item { G = "a" } };
                grid.DataSource = list;
                grid.AddMerge(grid.Columns["G"]);
                // Added after AddMerge, while the grid is already bound.
                list.Add(new Item { G = "b" });
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    // The list's rows are not merged: their G cells are painted as usual.
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
                    var a = grid.GetCellDisplayRectangle(grid.Columns["G"].Index, 1, true);
                    // A dark pixel (red below 128) in row 1's G cell shows its "a" was drawn
                    // although it equals the row above.
                    Assert.Contains(from x in Enumerable.Range(a.X, a.Width) from y in Enumerable.Range(a.Y, a.Height) select bmp.GetPixel(x, y), p => p.R < 128);
                }
                // Three list items plus the new row make 4.
                Assert.Equal(4, grid.Rows.Count);
                return 0;
            }));
        }

        [Fact]
        public void ProgressBarDateTimePickerAndTabControlWork()
        {
            var form = new Form { Width = 400, Height = 300 };
            var bar = new C.ProgressBar { Width = 200, Height = 16 };
            var picker = new C.DateTimePicker { Top = 30 };
            var tabs = new ClickedTabControl { Top = 60, Width = 300, Height = 100, ShowCloseButton = true };
            tabs.TabPages.Add("one");
            tabs.TabPages.Add("two");
            tabs.TabPages.Add("three");
            form.Controls.AddRange(new Control[] { bar, picker, tabs });
            UiThread.Run(form, f => UiThread.OnUi(form, () =>
            {
                bar.Maximum = 150;
                bar.Value = 37;
                // Value, maximum and percent: 37 of 150 is 24.67%, shown as 25, so the percent is
                // rounded, not cut.
                Assert.Equal("37/150(25%)", bar.Controls.OfType<C.Label>().Single().Text);
                Assert.Equal(37, bar.Value);
                bar.Step = 10;
                bar.PerformStep();
                // PerformStep gives 37 + 10 = 47, and 47 of 150 is 31.33%, shown as 31.
                Assert.Equal("47/150(31%)", bar.Controls.OfType<C.Label>().Single().Text);
                // The inner bar painted first still leaves room for the label and no more.
                var inner = bar.Controls.OfType<System.Windows.Forms.ProgressBar>().Single();
                inner.Refresh();
                // On a 200-pixel bar the inner bar must be 100 to 180 pixels wide, leaving at
                // least 20 for the label.
                Assert.InRange(inner.Width, bar.Width / 2, bar.Width - 20);

                picker.Value = new DateTime(2020, 1, 2);
                // Compulsory turns on the check box and shows a PictureBox in the first child
                // control, keeping the value set before it.
                picker.Compulsory = true;
                Assert.Equal(new DateTime(2020, 1, 2), picker.Value);
                Assert.True(picker.ShowCheckBox);
                Assert.True(picker.Controls[0].Controls.OfType<PictureBox>().Single().Visible);

                // Clicking the close box of the second tab removes that tab.
                var r = tabs.GetTabRect(1);
                // 5 pixels in from the second tab's top-left falls on its close box and removes
                // "two".
                tabs.ClickAt(new Point(r.X + 5, r.Y + 5));
                Assert.Equal(new[] { "one", "three" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // The first tab draws no close image, so a click on its corner leaves it, also as the only tab.
                tabs.ClickAt(new Point(r.X + 5, r.Y + 5));
                r = tabs.GetTabRect(0);
                tabs.ClickAt(new Point(r.X + 5, r.Y + 5));
                Assert.Equal(new[] { "one" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // -1 shows the remaining first tab carries no close image.
                Assert.Equal(-1, tabs.TabPages[0].ImageIndex);
                return 0;
            }));
        }

        [Fact]
        public void WebBrowserSkipsCookieWithoutValue()
        {
            using (var browser = new C.WebBrowser())
            {
                // "flag" has no value, so it is skipped and the collection stays empty.
                browser.SetCookies("flag; ", "http://example.org/");
                Assert.Equal(0, browser.CookieCollection.Count);
            }
        }

        [Fact]
        public void LicenceCheckRefusesWithoutLicenceFile()
        {
            // Finds the controls' licence check by name and calls it as a static method with no
            // arguments, outside any design-time context.
            var check = typeof(C.TextBox).Assembly.GetType("IXVIVEX.Windows.Controls.LicenseManager").GetMethod("ValidateLicense");
            // Invoke wraps what the method throws in TargetInvocationException, so the
            // SecurityException is checked as the inner exception.
            var e = Assert.Throws<TargetInvocationException>(() => check.Invoke(null, null));
            Assert.IsType<System.Security.SecurityException>(e.InnerException);
        }
    }
}
