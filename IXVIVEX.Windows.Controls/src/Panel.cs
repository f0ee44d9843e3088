/*
 * A Panel that applies every DefaultValueAttribute it exposes when it is constructed, so Margin
 * starts at 0, Padding at 10, 5, 10, 5, and DelegateProperty at false. With DelegateProperty set,
 * Enabled and Visible are queued through SafeInvoke, while Text waits for the UI thread. With it
 * unset, all three act on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class Panel : System.Windows.Forms.Panel
    {
        private IContainer components;

        public Panel()
        {
            this.InitializeComponent();

            // Walks the descriptors of this instance, so the redeclared Margin and Padding
            // defaults are applied along with any inherited property that carries a
            // DefaultValueAttribute.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                //Attribute가 없을 경우 예외 발생.(DefaultValueAttribute 존재 검사)
                DefaultValueAttribute attribute = ((property.Attributes[typeof(DefaultValueAttribute)]) as DefaultValueAttribute);

                if (attribute != null)
                {
                    // Each value goes through the property's setter; a property without the
                    // attribute keeps its normal initial value.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        [DefaultValue(typeof(bool), "false")]
        public bool DelegateProperty { get; set; }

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
        /// Margin값을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Margin값을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public new Padding Margin
        {
            // Redeclared only to change the default; get and set pass straight to the base.
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        /// <summary>
        /// Padding값을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("Padding값을 가져오거나 저장합니다.")]
        [DefaultValue(typeof(Padding), "10, 5, 10, 5")]
        public new Padding Padding
        {
            get { return base.Padding; }
            // The default string maps to Left 10, Top 5, Right 10, Bottom 5, which insets docked
            // child controls from the panel's edges.
            set { base.Padding = value; }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Blocks through SafeInvoke with forceSynchronous (at once before the handle exists),
                // unlike Enabled and Visible, which queue through SafeInvoke.
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Text = value;
                    }, true);
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Queued like Enabled, so off the UI thread the change lands after the setter has
        /// returned.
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
        /// Releases the InitializeComponent container before the base cleanup.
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
