/*
 * Adds sorting to BindingList so bound grids can sort by a column. ApplySortCore sorts the
 * underlying list in place with a PropertyComparer and records the property and direction, which
 * the sort-state properties then report. It then raises a Reset change so bound controls redraw
 * every row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Agilent.Vee.Ide.ToolWindows
{
    public class SortableBindingList<T> : System.ComponentModel.BindingList<T>
    {
        private bool m_isSorted;
        private System.ComponentModel.ListSortDirection m_direction;
        private System.ComponentModel.PropertyDescriptor m_property;

        protected override bool SupportsSortingCore
        {
            get 
            {
                // Returning true lets bound controls call ApplySort.
                return true;
            }
        }

        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            // Sorting needs List<T>.Sort, so it runs only when the wrapped list is a List<T>.
            // Otherwise the order stays as it is and IsSortedCore reports false.
            List<T> items = this.Items as List<T>;
            if (items != null)
            {
                PropertyComparer<T> pc = new PropertyComparer<T>(property, direction);
                items.Sort(pc);
                //Assign fields for sorting indicator later.
                m_direction = direction;
                m_property = property;

                m_isSorted = true;
            }
            else
            {
                m_isSorted = false;
            }

            //add OnListChanged event for DataGridView refresh
            this.OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }

        protected override bool IsSortedCore
        {
            get 
            {
                return m_isSorted;
            }
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag; the items keep their current order, and the direction and
            // property getters fall back to the base values.
            m_isSorted = false;
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                if (m_isSorted)
                {
                    return m_direction;
                }
                else
                {
                    return base.SortDirectionCore;
                }
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get 
            {
                if (m_isSorted)
                {
                    return m_property;
                }
                else
                {
                    return base.SortPropertyCore;
                }
            }
        }
    }
}
