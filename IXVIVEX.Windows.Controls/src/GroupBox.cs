/*
 * Extends the standard GroupBox so that Enabled, Text and Visible can be set from any thread when
 * DelegateProperty is true. Each of these setters hands the assignment to SafeInvoke without
 * forceSynchronous. Off the UI thread it is queued and the setter returns at once; on the UI
 * thread, or before a handle exists, it runs immediately. Getters always read the base directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class GroupBox : System.Windows.Forms.GroupBox
    {
        private IContainer components;

        public GroupBox()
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
        /// Because it is declared new, the marshaling applies only when called through this type;
        /// code holding a plain Control reference reaches the base property directly.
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
        /// Disposes the container created by InitializeComponent before the base cleanup.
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
