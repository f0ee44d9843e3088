/*
 * A Label whose Enabled, Text and Visible setters route through SafeInvoke when DelegateProperty
 * is set, so worker threads can update it. Without that flag they assign the base property on the
 * calling thread. Marshaled sets are queued with BeginInvoke off the UI thread, so a value read
 * back from another thread right away can still be the old one. CustomProgressBar uses this type
 * for its StatusLabel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class Label : System.Windows.Forms.Label
    {
        private IContainer components;

        public Label()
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
        /// 컨트롤의 활성화 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "true")]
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
        /// Text is virtual, so unlike the new Enabled and Visible, this override applies even when
        /// the label is reached through a base Control reference.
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
        /// Only the container from InitializeComponent is released here; the base handles the rest.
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
