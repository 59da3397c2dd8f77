/*
 * A selection entry that records its selection type and an optional view; the view can be read
 * only when the type says the selection is a VEE object.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    public class VeeSelectedItemVeeView : IVeeSelectedItem
    {
        public VeeSelectedItemVeeView(SelectionType type, IVeeView veeObject)
        {
            m_type = type;
            m_veeView = veeObject;
        }

        #region IVeeSelectedItem Members

        public SelectionType Type
        {
            get { return m_type; }
        }

        IVeeView IVeeSelectedItem.VeeView
        {
            get
            {
                // Any other type throws ArgumentException, even if a view was passed in.
                if (m_type != SelectionType.VeeObject)
                {
                    throw new ArgumentException("Type must be SelectionType.VeeObject to ask for VeeObject property");
                }
                return m_veeView;
            }
        }

        #endregion

        private SelectionType m_type;
        private IVeeView m_veeView;

    }
}
