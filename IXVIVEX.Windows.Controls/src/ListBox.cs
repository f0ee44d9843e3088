/*
 * A ListBox whose Enabled and Visible setters, when DelegateProperty is set, pass the assignment
 * to SafeInvoke. SafeInvoke queues it with BeginInvoke off the UI thread and runs it inline on the
 * UI thread or before the handle exists. Item, selection and Text members are inherited unchanged
 * and are not marshaled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class ListBox : System.Windows.Forms.ListBox
    {
        private IContainer components;

        public ListBox()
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
        /// Declared new, so a caller holding this instance as a plain Control bypasses the
        /// marshaling.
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
                    });
                }
                else
                {
                    base.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Queued like Enabled, so the setter can return before the control actually shows or
        /// hides.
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
