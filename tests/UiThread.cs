using System;
using System.Threading;
using System.Windows.Forms;

namespace IXVIVEX.Tests
{
    /// <summary>Runs a form with its own message loop on an STA thread (under Xvfb here).</summary>
    public static class UiThread
    {
        public static void Run(Form form, Action<Form> test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                form.Shown += (s, e) =>
                {
                    var worker = new Thread(() =>
                    {
                        try { test(form); }
                        catch (Exception ex) { failure = ex; }
                        finally { form.BeginInvoke(new Action(form.Close)); }
                    });
                    worker.Start();
                };
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("the form did not close");
            if (failure != null) throw new Exception("UI test failed", failure);
        }

        /// <summary>Waits on the calling (worker) thread until the UI thread has handled its queue.</summary>
        public static T OnUi<T>(Control control, Func<T> read)
        {
            return (T)control.Invoke(read);
        }
    }
}
