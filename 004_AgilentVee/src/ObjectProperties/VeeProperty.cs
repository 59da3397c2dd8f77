using System;
using System.Runtime.InteropServices;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
    /// One property of a VEE object as the engine describes it. The engine fills it in place
    /// (propertyForVeeCarrierAtIndex) and takes it back as the handle of that property in the
    /// prop* calls; its managed size goes to propDebugSizeofVeeProperty.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VeeProperty
    {
        /// <summary>
        /// Panel/detail bits, tested against the filter bit of propNumPropertiesForVeeCarrier.
        /// </summary>
        public int flags;
        public VeePropertyType propertyType;
        /// <summary>
        /// Non-null when the property has a category of its own.
        /// </summary>
        public IntPtr category;
        /// <summary>
        /// Non-null when browsability is asked of the object at run time.
        /// </summary>
        public IntPtr isBrowsableSel;
        /// <summary>
        /// Non-null when read-only is asked of the object at run time.
        /// </summary>
        public IntPtr isReadOnlySel;
        /// <summary>
        /// Null when the property can't be set.
        /// </summary>
        public IntPtr setFromNonGetSavePropSel;
        public bool refreshAllPropertiesOnSet;
        public bool isDefaultProperty;
    }
}
