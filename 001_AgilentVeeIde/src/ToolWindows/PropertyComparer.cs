using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Agilent.Vee.Ide.ToolWindows
{
	/// <summary>
	/// Orders items by the value of one property, for SortableBindingList. Values are compared as
	/// IComparable where they are, else by their text; null sorts first.
	/// </summary>
	public class PropertyComparer<T> : IComparer<T>
	{
		private PropertyDescriptor m_property;
		private ListSortDirection m_direction;

		/// <summary>
		/// Creates a comparer for a property and a direction.
		/// </summary>
		public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
		{
			m_property = property;
			m_direction = direction;
		}

		/// <summary>
		/// Compares the property's values of two items.
		/// </summary>
		public int Compare(T x, T y)
		{
			object xValue = m_property.GetValue(x);
			object yValue = m_property.GetValue(y);
			int result;
			if (xValue is IComparable && yValue != null && xValue.GetType() == yValue.GetType())
			{
				result = ((IComparable)xValue).CompareTo(yValue);
			}
			else
			{
				result = Comparer.Default.Compare(xValue == null ? null : xValue.ToString(), yValue == null ? null : yValue.ToString());
			}
			return m_direction == ListSortDirection.Ascending ? result : -result;
		}
	}
}
