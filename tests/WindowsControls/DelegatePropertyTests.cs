/*
 * Tests DelegateProperty on the custom controls: with it set, properties changed from a thread
 * other than the control's take effect on the UI thread and read back there with the new values. A
 * second test shows such controls keep values set before they are ever shown.
 */
using System.Windows.Forms;
using Xunit;
using C = IXVIVEX.Windows.Controls;

namespace IXVIVEX.Tests.WindowsControls
{
    // With the other WinForms tests: libgdiplus crashes when two forms paint on parallel threads.
    [Collection("Licence context")]
    public class DelegatePropertyTests
    {
        [Fact]
        public void ValuesSetFromWorkerArriveOnUiThread()
        {
            var form = new Form();
            var label = new C.Label { DelegateProperty = true };
            var combo = new C.ComboBox { DelegateProperty = true, Top = 30 };
            var check = new C.CheckBox { DelegateProperty = true, Top = 60 };
            var button = new C.Button { DelegateProperty = true, Top = 90 };
            form.Controls.AddRange(new Control[] { label, combo, check, button });
            UiThread.Run(form, f =>
            {
                // Shows the Run body is on a worker thread, so each setter below crosses threads.
                Assert.True(label.InvokeRequired && combo.InvokeRequired && check.InvokeRequired && button.InvokeRequired);
                label.Text = "from worker";
                label.Visible = false;
                combo.Text = "typed";
                combo.Enabled = false;
                check.Checked = true;
                button.Text = "go";
                button.Enabled = false;
                // Each value is read through OnUi on the control's own thread, so the checks see
                // what the UI thread holds.
                Assert.Equal("from worker", UiThread.OnUi(label, () => label.Text));
                Assert.False(UiThread.OnUi(label, () => label.Visible));
                Assert.Equal("typed", UiThread.OnUi(combo, () => combo.Text));
                Assert.False(UiThread.OnUi(combo, () => combo.Enabled));
                Assert.True(UiThread.OnUi(check, () => check.Checked));
                Assert.Equal("go", UiThread.OnUi(button, () => button.Text));
                Assert.False(UiThread.OnUi(button, () => button.Enabled));
            });
        }

        [Fact]
        public void PropertiesSetBeforeHandle()
        {
            // Never placed on a form or shown; each is disposed at the end.
            using (var link = new C.LinkLabel { DelegateProperty = true })
            using (var bar = new C.ProgressBar { DelegateProperty = true })
            using (var list = new C.ListView { DelegateProperty = true })
            using (var panel = new C.Panel { DelegateProperty = true })
            {
                link.Enabled = false;
                bar.Maximum = 50;
                // Maximum comes before Value so 20 falls inside the new range.
                bar.Value = 20;
                list.Enabled = false;
                panel.Text = "set";
                Assert.False(link.Enabled);
                Assert.Equal(20, bar.Value);
                // Reading CheckedItems on the unshown list gives 0 without throwing.
                Assert.Equal(0, list.CheckedItems.Count);
                Assert.False(list.Enabled);
                Assert.Equal("set", panel.Text);
            }
        }
    }
}
