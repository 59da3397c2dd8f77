#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using ActiproSoftware.Drawing;
using Agilent.TMFramework.DataAnalysis;

using Agilent.Vee.RunTimeEngine;

using Agilent.Vee.VeerunInterop;
#endregion

namespace Agilent.Vee.ObjectProperties {
    /// <summary>
    /// Article on creating dynamic properties:  http://support.microsoft.com/kb/313076
    /// </summary>
    public class VeePropertyProxy : ICustomTypeDescriptor {
        // 'm_realPropertyOwner' is what we want to view/set the properties of
        nint m_realPropertyOwner;			// underlying veeman85 object
		PropertyDescriptorCollection m_propertyCollection;

        /// <summary>
        /// Rebuilds m_propertyCollection from the native object; returns early with an empty
        /// collection when the object reports zero properties.
        /// </summary>
        private void SetupProperties() {
            // The managed size of VeeProperty is sent to native code so both sides can compare the
            // struct layout used for marshalling.
            int sizeofVeeProperty = Marshal.SizeOf(typeof(VeeProperty));
            VeerunNativeMethods.propDebugSizeofVeeProperty(sizeofVeeProperty);

            // get number of properties
			VeeProperty pVeeProp;
			int numProps;
            int panelDetailFilterBit = 0;

            // The filter bit comes back with the count and is applied to every property's flags in
            // CreatePropertyDescriptor.
            int numVeeProperties = VeerunNativeMethods.propNumPropertiesForVeeCarrier(m_realPropertyOwner, out panelDetailFilterBit);

            if (numVeeProperties == 0) {
                m_propertyCollection = new PropertyDescriptorCollection(null);
				return;
			}

            ArrayList descriptors = new ArrayList();

            // get the properties
			// this is where we can filter out properties we don't want to see

			for (numProps = 0; numProps < numVeeProperties; numProps++) {
				pVeeProp =  new VeeProperty();
                VeerunNativeMethods.propertyForVeeCarrierAtIndex(m_realPropertyOwner, numProps, pVeeProp);

                // Null means the property is filtered out; only non-null descriptors are kept, so
                // the collection can be shorter than numVeeProperties.
                VeePropertyDescriptor descriptor = CreatePropertyDescriptor(m_realPropertyOwner, pVeeProp, panelDetailFilterBit);

                if (descriptor != null) {
                    descriptors.Add(descriptor);
                }
            }

            VeePropertyDescriptor[] olDescriptors = (VeePropertyDescriptor[])descriptors.ToArray(typeof(VeePropertyDescriptor));
            m_propertyCollection = new PropertyDescriptorCollection(olDescriptors);
        }

        /// <summary>
        /// Returns null for any property that should not be shown; the checks run cheapest first
        /// and each one short-circuits the rest.
        /// </summary>
        private static VeePropertyDescriptor CreatePropertyDescriptor(nint carrier, VeeProperty pVeeProp, int panelDetailFilterBit) {
            SortedList enumList = null;
            if (!VeerunNativeMethods.propMacro_CAN_VIEW(pVeeProp)) {
                return null;
            }

            //	filter out advanced properties
            // we will always want to see current value, so we are OK
            // just not deal with these properties
            if ((pVeeProp.flags & panelDetailFilterBit) != 0) {
                return null;
            }

            // filter out properties who have self defined retrieval requirements (conditional)
            nint receiver = VeerunNativeMethods.propPropertyReceiverForProperty(carrier, pVeeProp);
            if (receiver == System.IntPtr.Zero) {
                return null;
            }

            // Filter out properties that are Browsable only when specific criteria is met
            if (pVeeProp.isBrowsableSel != System.IntPtr.Zero) {
                if (!VeerunNativeMethods.propGetPropertyIsBrowsable(pVeeProp, carrier)) {
                    return null;
                }
            }

            VeePropertyType ptype = pVeeProp.propertyType;
            // Multi-line and class properties are never shown in this grid.
            switch (ptype) {
                case VeePropertyType.Prop_MultiLine:
                case VeePropertyType.Prop_Class:
                    return null;
            }

            Attribute[] attrs;

            // Fixed slots: 0 description, 1 mergable, 2 category, 3 refresh, 4 read-only; every
            // slot is filled before the descriptor is built.
            attrs = new Attribute[5];

            int descLen = VeerunNativeMethods.propDescriptionStrlen(pVeeProp);
            // The native length is used both as buffer capacity and copy limit, so the copy must
            // fit that count.
            StringBuilder veeStringDescr = new StringBuilder(descLen);
            VeerunNativeMethods.propCopyDescription(pVeeProp, veeStringDescr, descLen);
            String descr = veeStringDescr.ToString();
            DescriptionAttribute descAttrVal = new DescriptionAttribute(descr);
            attrs[0] = descAttrVal;

            // Only properties viewable across multiple selections may be merged when several
            // objects are selected.
            if (VeerunNativeMethods.propMacro_CAN_VIEW_MULTI(pVeeProp)) {
                attrs[1] = new MergablePropertyAttribute(true);
            } else {
                attrs[1] = new MergablePropertyAttribute(false);
            }

            String category;
            if (pVeeProp.category != System.IntPtr.Zero) {
                descLen = VeerunNativeMethods.propCategoryStrlen(pVeeProp);
                veeStringDescr = new StringBuilder(descLen);
                VeerunNativeMethods.propCopyCategory(pVeeProp, veeStringDescr, descLen);
                category = veeStringDescr.ToString();
            } else {
                // Properties without a native category are grouped under this fixed label.
                category = "TODO: NO CATEGORY";
            }

            attrs[2] = new CategoryAttribute(category);

            // RefreshProperties.All makes the grid requery every property after this one is set,
            // for values that change others.
            if (pVeeProp.refreshAllPropertiesOnSet) {
                attrs[3] = RefreshPropertiesAttribute.All;
            } else {
                attrs[3] = RefreshPropertiesAttribute.Default;
            }

            // ReadOnlyAttribute:
            // Only show property as ReadOnly (gray) if it can posisitively be determined that the property should not be changed
            // otherwise, if it cannot be determined that the property should be read only, show it as changeable.
            bool isReadOnly = false;
            // No setter selector means setting has no effect, so the property is read-only except
            // for the two list types, which are still expanded and edited through their children.
            if (pVeeProp.setFromNonGetSavePropSel == System.IntPtr.Zero) {
                switch (ptype) {
                    case VeePropertyType.Prop_PropList:	// These property types will never appear as read only
                    case VeePropertyType.Prop_XyTraces:
                        break;
                    default:
                        // Displays as readonly because setting it has no effect
                        isReadOnly = true;
                        break;
                }
            } else if (pVeeProp.isReadOnlySel != System.IntPtr.Zero) {
                // Is read only property is specified as conditional
                isReadOnly = VeerunNativeMethods.propGetPropertyIsReadOnly(pVeeProp, carrier);
            }

            if (isReadOnly) {
                attrs[4] = ReadOnlyAttribute.Yes;
            } else {
                attrs[4] = ReadOnlyAttribute.No;
            }

            VeePropList propList = null;
            String[] customValueList = null;

            // Enum values map numeric value to display title; SortedList orders by value and
            // throws if two entries share the same value.
            if (ptype == VeePropertyType.Prop_Enum || pVeeProp.propertyType == VeePropertyType.Prop_Enum_Runtime) {
                int numEnums;
                numEnums = VeerunNativeMethods.propEnumNumEnumValues(pVeeProp, carrier);
                enumList = new SortedList();

                // list of the enums (short name, long name)
                for (int cntEnums = 0; cntEnums < numEnums; cntEnums++) {
                    descLen = VeerunNativeMethods.propEnumGetEnumValueStrLenAtIndex(pVeeProp, carrier, cntEnums);
                    veeStringDescr = new StringBuilder(descLen);
                    int value;
                    VeerunNativeMethods.propEnumGetEnumValueAtIndex(pVeeProp, carrier,
                                                cntEnums, veeStringDescr, descLen, out value);
                    String enumTitle = veeStringDescr.ToString();

                    enumList.Add(value, enumTitle);
                }
            } else if (ptype == VeePropertyType.Prop_PropList) {
                // handle properties of type "property list"
                nint plRealPropOwner = VeerunNativeMethods.propGetPropertyValueId(pVeeProp, carrier);
                int numPropsList;
                int filterBits;
                numPropsList = VeerunNativeMethods.propNumPropertiesForVeePropertyList(plRealPropOwner, out filterBits);
                ArrayList subDescriptors = new ArrayList();
                for (int cntPropList = 0; cntPropList < numPropsList; cntPropList++) {
                    VeeProperty plVeeProp = new VeeProperty();
                    VeerunNativeMethods.propertyForVeePropertyListAtIndex(plRealPropOwner, cntPropList, plVeeProp);

                    VeePropertyDescriptor subDescriptor = CreatePropertyDescriptor(plRealPropOwner, plVeeProp, filterBits);

                    if (subDescriptor != null) {
                        subDescriptors.Add(subDescriptor);
                    }
                }

                VeePropertyDescriptor[] subDescriptorsArray = (VeePropertyDescriptor[])subDescriptors.ToArray(typeof(VeePropertyDescriptor));
                propList = new VeePropList(plRealPropOwner, subDescriptorsArray);
            }


            // The internal name, not the description, becomes the descriptor's name.
            descLen = VeerunNativeMethods.propInternalNameStrlen(pVeeProp);
            veeStringDescr = new StringBuilder(descLen);
            VeerunNativeMethods.propCopyInternalName(pVeeProp, veeStringDescr, descLen);
            string iname = veeStringDescr.ToString();
            VeePropertyDescriptor descriptor = new VeePropertyDescriptor(pVeeProp, iname, attrs,
                                                    isReadOnly, enumList, propList, customValueList);

            return descriptor;
        }

        /// <summary>
        /// Starts from an empty collection so GetProperties never returns null even when the owner
        /// has no properties.
        /// </summary>
        public VeePropertyProxy(nint realPropertyOwner) {
			m_realPropertyOwner = realPropertyOwner;
            m_propertyCollection = new PropertyDescriptorCollection(null);
			SetupProperties();
		}

        /// <summary>
        /// Uses descriptors already built, without querying native code; used for nested property
        /// lists.
        /// </summary>
        public VeePropertyProxy(nint realPropertyOwner, VeePropertyDescriptor[] props) {
            m_realPropertyOwner = realPropertyOwner;
            m_propertyCollection = new PropertyDescriptorCollection(props);
        }

        public nint RealPropertyOwner {
			get {
				return m_realPropertyOwner;
			}

            // Rebuilds only when the owner actually changes; a zero-property owner gets an empty
            // collection.
            set {
                if (value != m_realPropertyOwner) {
                    m_realPropertyOwner = value;

                    SetupProperties();
                }
            }
		}

		#region ICustomTypeDescriptor implementation

		string ICustomTypeDescriptor.GetClassName() {
			return "Don't Know Class Name";
		}

		string ICustomTypeDescriptor.GetComponentName() {
			return "Don't Know Component Name";
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] filter) {
            return m_propertyCollection;
        }

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
            return m_propertyCollection;
		}


		/// <summary>
		/// Returns the attributes for this instance.
		/// </summary>
		/// <remarks>
		/// This object will support no attributes, so an empty collection is returned.
		/// </remarks>
		AttributeCollection ICustomTypeDescriptor.GetAttributes() {
			Attribute[] arrAttrs = new Attribute[0];		// no attributes
			return new AttributeCollection(arrAttrs);
		}


		/// <summary>
		/// Returns a type converter for this type.
		/// </summary>
		/// <remarks>
		/// If do not return null location strings will be added at button
		/// </remarks>
		TypeConverter ICustomTypeDescriptor.GetConverter() {
            // Null keeps the default behaviour; a non-null converter changes what the grid shows
            // for the object.
            return null;
		}


		/// <summary>
		/// Returns null.
		/// </summary>
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() {
            // no events
			return null;
		}


		/// <summary>
		/// Returns an empty EventDescriptorCollection.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) {
			return EventDescriptorCollection.Empty;
		}


		/// <summary>
		/// Returns an empty EventDescriptorCollection.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() {
			return EventDescriptorCollection.Empty;
		}

        /*
         * Returns the default property for this instance. see: System.Component
         * Note: The Category, RecordNumber and Main attributes are printed in BoldFont
         *       We really do not want that to happen, so do not mark any of those
         *       properties as isDefaultProperty in veedbg
         */
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            if (m_propertyCollection != null)
            {
                for (int i = 0; i < m_propertyCollection.Count; i++)
                {
                    PropertyDescriptor pd = m_propertyCollection[i];
                    VeePropertyDescriptor vpd = (VeePropertyDescriptor)pd;
                    VeeProperty veeProp = vpd.VeeProperty;
                    if (veeProp.isDefaultProperty)
                    {
                        return vpd;
                    }
                }
            }
            return null;
        }

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
            return null;
		}

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) {
            // The proxy itself is the owner the grid passes to descriptors, not the native object.
            return this;
        }
        #endregion
    }

	/// <summary>
	/// Proxy for a nested property list; ParentDescriptor must be set before VeePropListConverter
	/// shows it, as the label is read from it.
	/// </summary>
	public class VeePropList : VeePropertyProxy {
        private VeePropertyDescriptor m_parentDescriptor = null;

        public VeePropList(nint realPropertyOwner, VeePropertyDescriptor[] props) : base(realPropertyOwner, props) {
        }

        public VeePropertyDescriptor ParentDescriptor {
            get {
                return m_parentDescriptor;
            }

            set {
                m_parentDescriptor = value;
            }
        }
	}

	/// <summary>
	/// Type converter that shows a property list by its parent's display name and expands its sub-properties
	/// </summary>
    public class VeePropListConverter : TypeConverter {
		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertTo(context, sourceType);
		}

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                VeePropList vpl = (VeePropList)value;
                // Throws if ParentDescriptor was never assigned.
                return vpl.ParentDescriptor.DisplayName;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }


		public override PropertyDescriptorCollection GetProperties(
			ITypeDescriptorContext context, object value, Attribute[] attributes) {
            PropertyDescriptorCollection pdc;
            VeePropList vpl = (VeePropList)value;
            // Ignores the attribute filter and returns the list's own descriptors so the grid can
            // expand them.
            pdc = ((ICustomTypeDescriptor)vpl).GetProperties();

			return pdc;
		}
	}
}
