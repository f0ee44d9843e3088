using System.Threading;
using System.Windows.Forms;
using Xunit;
using Label = IXVIVEX.Windows.Controls.Label;

namespace IXVIVEX.Tests.WindowsControls
{
    public class DelegatePropertyTests
    {
        [Fact]
        public void LabelTextSetFromWorkerArrivesOnUiThread()
        {
            var form = new Form();
            var label = new Label { DelegateProperty = true };
            form.Controls.Add(label);
            UiThread.Run(form, f =>
            {
                Assert.True(label.InvokeRequired);
                label.Text = "from worker";
                label.Visible = false;
                Assert.Equal("from worker", UiThread.OnUi(label, () => label.Text));
                Assert.False(UiThread.OnUi(label, () => label.Visible));
            });
        }
    }
}
