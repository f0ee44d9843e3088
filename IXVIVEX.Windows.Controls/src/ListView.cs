/*
 * A ListView that marshals Enabled and the reads of CheckedItems and SelectedItems onto the UI
 * thread when DelegateProperty is set. Each goes through the synchronous SafeInvoke, so the caller
 * waits for the result. Unlike the sibling controls, it has no components container and no Dispose
 * override.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    public class ListView : System.Windows.Forms.ListView
    {
        public ListView()
        {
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
                // SafeInvoke with forceSynchronous blocks until done; before the handle exists it runs at once.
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
        /// With the flag set, the collection object is fetched on the UI thread and handed back,
        /// but reading its items afterwards still runs on the caller's thread. Browsable(false)
        /// keeps it out of the property grid.
        /// </summary>
        [Browsable(false)]
        public new CheckedListViewItemCollection CheckedItems
        {
            get
            {
                CheckedListViewItemCollection _checkedItems = null;

                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        _checkedItems = base.CheckedItems;
                    }, true);

                    return _checkedItems;
                }

                return base.CheckedItems;
            }
        }

        /// <summary>
        /// Uses the same synchronous fetch as CheckedItems; only obtaining the collection is
        /// marshaled.
        /// </summary>
        [Browsable(false)]
        public new SelectedListViewItemCollection SelectedItems
        {
            get
            {
                SelectedListViewItemCollection _selectedItems = null;

                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        _selectedItems = base.SelectedItems;
                    }, true);

                    return _selectedItems;
                }

                return base.SelectedItems;
            }
        }
    }
}
