using System;
using System.Collections;
using System.Collections.Specialized;

using System.ComponentModel;

namespace Agilent.Vee.ObjectProperties
{

    //============
    //given specified framework issues, it seems the VeeEnum converter 
    //needs to be custom per property
    //Override the TypeConverter class to change how the Enum objects are created
    //and how the StandardEnumValue returns what is available.
    public class VeeEnumConverter : TypeConverter
    {  
        public  VeeEnumConverter(System.Collections.SortedList enumList)
        {

            int numEnums = enumList.Count;
            m_enumValuesCollection = new StringCollection();
            // Only the values of the sorted list are used, taken in key order; the keys are
            // ignored.
            IList ivalList = enumList.GetValueList();
            for (int it = 0; it < numEnums; it++)
            {
                Object thisItem = ivalList[it];
                String itemName = (String)thisItem;
                m_enumValuesCollection.Add(itemName);
            }
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_enumValuesCollection);
        }

        StringCollection m_enumValuesCollection;
    }

}
