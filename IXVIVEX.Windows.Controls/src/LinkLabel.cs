/*
 * A LinkLabel whose Enabled, Focus, Text and Visible calls can be issued from worker threads when
 * DelegateProperty is set. Enabled waits for the UI thread through the synchronous SafeInvoke. The
 * other three are queued and return immediately when called off the UI thread. With
 * DelegateProperty false, every member acts directly on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class LinkLabel : System.Windows.Forms.LinkLabel
    {
        private IContainer components;

        public LinkLabel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool DelegateProperty { get; set; }

        /// <summary>
        /// Uses SafeInvoke with forceSynchronous, which blocks like Invoke off the UI thread and sets
        /// at once before the handle exists, unlike the queued SafeInvoke members below.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Enabled = value;
                    }, true);
                }
                else
                {
                    base.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Hides the bool-returning Control.Focus with a void version, so callers through this type
        /// cannot tell whether focus was taken; off the UI thread the request is only queued.
        /// </summary>
        public new void Focus()
        {
            if (DelegateProperty)
            {
                this.SafeInvoke(delegate
                {
                    base.Focus();
                });
            }
            else
            {
                base.Focus();
            }
        }

        /// <summary>
        /// This is an override, so the marshaling applies even through a Control reference, unlike
        /// the members declared new here.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Text = value;
                    });
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Queued like Text, so once the handle exists, a Visible read from another thread right
        /// after the set may not reflect it yet.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Visible = value;
                    });
                }
                else
                {
                    base.Visible = value;
                }
            }
        }

        /// <summary>
        /// Disposes the InitializeComponent container, then defers to the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
