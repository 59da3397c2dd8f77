/*
 * Shows call stack entries in a two-column details list and reports which entry the user
 * double-clicks. The presenter fills it through the ICallStackWindowView methods: ClearAll, then
 * AddOneItem for each entry, then SetTopItemIcon. Each row keeps its handle in Tag, and a
 * double-click raises SelectElement with that handle. An icon marks the last double-clicked row
 * below the top one, and the first column stays one icon wide.
 */
using System;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Ide.Services;

namespace Agilent.Vee.Ide.ToolWindows
{
    public partial class CallStackWindowControl : UserControl,
        ICallStackWindowView
    {
        #region private member

        /// <summary>
        /// Row now showing the selection icon (index 1); null when there is none or the top row was
        /// picked last.
        /// </summary>
        private ListViewItem m_lastSelectItem;

        #endregion


        #region public method

        public CallStackWindowControl()
        {
            InitializeComponent();
            m_ImageList.TransparentColor = System.Drawing.Color.Magenta;
            // The order of adding sets the indices: 0 is the top-of-stack icon and 1 is the
            // selection icon.
            m_ImageList.Images.Add("bmpCallStackTop",Properties.Resources.bmpcallstackTop);
            m_ImageList.Images.Add("bmpcallstackselect", Properties.Resources.bmpcallstackselect);
            m_ListView.SmallImageList = m_ImageList;
            m_ListView.LargeImageList = m_ImageList;
            m_ListView.ShowItemToolTips = true;
        }

        #endregion

        #region public event

        public event EventHandler<CallStackEventArgs> SelectElement;

        #endregion

        #region interface method

        void ICallStackWindowView.AddOneItem(string str, IntPtr devicePoint)
        {
            // The first column holds no text, only an icon; the entry text goes in the Name
            // column.
            ListViewItem item = new ListViewItem("");
            item.SubItems.Add(str);
            item.Tag = devicePoint;
            m_ListView.Items.Add(item);
        }

        void ICallStackWindowView.ClearAll()
        {
            m_ListView.Items.Clear();
        }

        void ICallStackWindowView.SetTopItemIcon()
        {
            if (m_ListView.Items.Count > 0)
            {
                m_ListView.Items[0].ImageIndex = 0;
            }
        }

        #endregion


        #region private method

        private void ListView_Resize(object sender, EventArgs e)
        {
            // Sets the icon column to exactly one image width (16 pixels) after every resize.
            m_ListView.Columns[0].Width = m_ImageList.ImageSize.Width;
        }

        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_ListView.SelectedItems.Count <= 0)
            {
                return;
            }
            IntPtr hInternal = (IntPtr)m_ListView.SelectedItems[0].Tag;
            
            if (SelectElement != null)
            {
                CallStackEventArgs arg = new CallStackEventArgs("",hInternal);
                SelectElement(sender,arg);
            }

            // The old marker is cleared first; picking the top row leaves its top-of-stack icon in
            // place and records no marker.
            if (m_lastSelectItem != null)
            {
                m_lastSelectItem.ImageIndex = -1;
            }
            if (m_ListView.SelectedItems[0] == m_ListView.Items[0])
            {
                m_lastSelectItem = null;
                return;
            }

            m_lastSelectItem = m_ListView.SelectedItems[0];
            m_lastSelectItem.ImageIndex = 1;
        }

        private void ListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Cancels manual resizing of the icon column and keeps its current width.
                e.Cancel = true;
                e.NewWidth = m_ListView.Columns[e.ColumnIndex].Width;
            }
        }

        #endregion

    }
}
