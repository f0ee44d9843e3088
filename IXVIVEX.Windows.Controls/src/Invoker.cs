using System;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    /// <summary>
    /// Thread Safe Control
    /// </summary>
    public static class Invoker
    {
        /// <summary>
        /// Invoke 꼼수.
        /// 대상 객체가 아직 생성되지 않은 경우 Invoke를 대신하여 사용할 수 있음
        /// </summary>
        /// <param name="uiElement"></param>
        /// <param name="updater"></param>
        public static void SafeInvoke(this Control uiElement, Action updater)
        {
            SafeInvoke(uiElement, updater, false);
        }

        /// <summary>
        /// Invoke 꼼수.
        /// 대상 객체가 아직 생성되지 않은 경우 Invoke를 대신하여 사용할 수 있음
        /// </summary>
        /// <param name="uiElement"></param>
        /// <param name="updater"></param>
        /// <param name="forceSynchronous"></param>
        public static void SafeInvoke(this Control uiElement, Action updater, bool forceSynchronous)
        {
            if (uiElement == null)
            {
                throw new ArgumentNullException("uiElement");
            }

            // InvokeRequired is false before the handle exists, so in that case the updater runs
            // at once on the calling thread.
            if (uiElement.InvokeRequired)
            {
                // Invoke blocks until the updater has run. BeginInvoke returns at once, and its
                // exceptions surface on the UI thread.
                if (forceSynchronous)
                {
                    uiElement.Invoke(new Action(delegate
                    {
                        // Re-enters this method on the UI thread, where InvokeRequired is false
                        // and the updater runs.
                        SafeInvoke(uiElement, updater, forceSynchronous);
                    }));
                }
                else
                {
                    uiElement.BeginInvoke(new Action(delegate
                    {
                        SafeInvoke(uiElement, updater, forceSynchronous);
                    }));
                }
            }
            else
            {
                updater();
            }
        }
    }
}
