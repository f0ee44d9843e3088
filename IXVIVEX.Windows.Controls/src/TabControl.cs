/*
 * Extends the WinForms TabControl with optional close buttons. Every page after the first shows a
 * 10×10 image from an ImageList built in the constructor: one image for the selected page and
 * another for the rest. A click inside that image area removes the page. Image indexes are
 * reassigned only when the selection changes, so a change to ShowCloseButton shows at the next
 * selection change. SelectedIndex assignments can go through Invoker.SafeInvoke while
 * DelegateProperty is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace IXVIVEX.Windows.Controls
{
    public class TabControl : System.Windows.Forms.TabControl
    {
        private IContainer components;

        public TabControl()
        {
            InitializeComponent();

            // InitializeComponent 이후 작업된 속성에 대해 DefaultValueAttribute 값으로 변경
            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this))
            {
                // The loop also covers inherited properties, and it leaves DelegateProperty and
                // ShowCloseButton false.
                DefaultValueAttribute attr = (DefaultValueAttribute)prop.Attributes[typeof(DefaultValueAttribute)];

                if (attr != null)
                {
                    prop.SetValue(this, attr.Value);
                }
            }

            // x 버튼이미지 설정
            Bitmap selectedImage = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IXVIVEX.Windows.Controls.Resources.Images.red_62690.ico"));
            Bitmap unselectedImage = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IXVIVEX.Windows.Controls.Resources.Images.red_62691.png"));

            // Index 0 is the selected-page image and index 1 the unselected one, and
            // OnSelectedIndexChanged relies on this order. The 10×10 size matches the hit square
            // in OnMouseClick.
            ImageList il = new ImageList();
            il.ImageSize = new Size(10, 10);
            il.Images.Add(selectedImage);
            il.Images.Add(unselectedImage);

            // Assigned after the default-value loop, so that loop cannot reset it.
            ImageList = il;
        }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty { get; set; }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 닫기 버튼 출력 여부를 가져오거나 저장합니다.")]
        public bool ShowCloseButton { get; set; }

        #region Overriden member functions.
        public int SelectedIndex
        {
            get
            {
                return base.SelectedIndex;
            }
            set
            {
                if (DelegateProperty)
                {
                    Invoker.SafeInvoke(this, () => { base.SelectedIndex = value; });
                }
                else
                {
                    base.SelectedIndex = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Selects a neighbour before removing page i: the previous page when i is the last,
        /// otherwise the next one. Example: with 4 tabs, closing index 3 selects index 2, and
        /// closing index 1 selects index 2 before index 1 is removed. Needs tabCount of at least 2,
        /// which holds because OnMouseClick never passes index 0.
        /// </summary>
        private void CloseTab(int i, int tabCount)
        {
            if (i == tabCount - 1)
            {
                SelectedTab = TabPages[tabCount - 2];
            }
            else
            {
                SelectedTab = TabPages[i + 1];
            }
            TabPages.Remove(TabPages[i]);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (ShowCloseButton)
            {
                Point p = e.Location;
                // Starts at 1 like OnSelectedIndexChanged: the first page shows no close image
                // and is never closed, so CloseTab always has a neighbour to select.
                for (int i = 1; i < TabCount; i++)
                {
                    // The hit area is a 10×10 square offset 2 pixels right and down from the tab's
                    // top-left corner.
                    Rectangle r = GetTabRect(i);
                    r.Offset(2, 2);
                    r.Width = 10;
                    r.Height = 10;
                    if (r.Contains(p))
                    {
                        CloseTab(i, TabCount);
                    }
                }
            }

            base.OnMouseClick(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            try
            {
                // Skipped at design time, so selection changes in the designer do not set
                // ImageIndex on the pages.
                if (!base.DesignMode)
                {
                    TabPage tp = SelectedTab;

                    for (int i = 1; i < TabCount; i++)
                    {
                        if (ShowCloseButton)
                        {
                            if (TabPages[i] == tp)
                            {
                                TabPages[i].ImageIndex = 0;
                            }
                            else
                            {
                                TabPages[i].ImageIndex = 1;
                            }
                        }
                        else
                        {
                            // An ImageIndex of -1 means no image, so no close mark shows when
                            // ShowCloseButton is off.
                            TabPages[i].ImageIndex = -1;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // Raises SelectedIndexChanged only after the images are updated, so handlers see the
            // new state.
            base.OnSelectedIndexChanged(e);
        }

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
