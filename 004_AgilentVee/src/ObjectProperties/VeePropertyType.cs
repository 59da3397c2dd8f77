using System;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
    /// Numeric values are fixed and 20 and 22 are unused, so a new kind needs a fresh number rather
    /// than filling a gap or renumbering.
    /// </summary>
    public enum VeePropertyType
    {
        Prop_String = 1,            /* Simple C String */
        Prop_QString = 2,			/* Qualified C String	    */
        Prop_QEscapedString = 3,		/* Qualified C String	    */
        /* w/Escaped Quotes	    */ /* used in dialog edits  */
        Prop_Long = 4,			/* Long (int32)		    */
        Prop_Double = 5,			/* Double Precision Floating point  */

        Prop_MultiLine = 6,			/* MultiLine Text		    */

        Prop_Color = 7,
        Prop_Font = 8,				/* FontData structure */
        Prop_Font_Allow_Resize = 9,			/* Font - Allow auto resize of obj */

        Prop_Boolean = 10,			/* Boolean		    */

        Prop_Enum = 11,			/* Selector Enumeration	    */

        /* Enumeration will be constructed at runtime from object functions */
        Prop_Enum_Runtime = 12,			/* Selector Enumeration	    */
                                            /* Used when the items to be displayed are not known at edit time. */
                                            /* A vcl would only know the items are selections and would have to ask */
                                            /* the VEE object what is available using VEE functions */

        Prop_Class = 13,

        /// <summary>
        /// Fixed pairs of values, so anything reading or writing them expects exactly two elements.
        /// </summary>
        Prop_2Int32s = 14,			/* An array of 2 int32's    */

        Prop_2Real64s = 15,			/* An array of 2 double's   */

        Prop_Complex = 16,
        Prop_PComplex = 17,
        Prop_Size = 18,
        Prop_Location = 19,

        /// <summary>
        /// A property whose value is itself a list of properties, letting property sets nest.
        /// </summary>
        Prop_PropList = 21,


        Prop_LineType = 23,
        Prop_PointType = 24,
        Prop_Picture = 25,
        Prop_NumberFormat = 26,
        Prop_NumberFormatRecord = 27,
        Prop_XyScales = 28,
        Prop_LongLong = 29,
        /// <summary>
        /// Nested properties under a container are read-only, unlike those of a property list.
        /// </summary>
        Prop_Container = 30,		/* The Container property is used to encapsulate a set of properties and make them a read-only. */
        /* This is especially useful for objects like the XyPlot where the parent needs to encapsulate */
        /* properties that belong to the sub-object (plot area in the case of the XyPlot) */
        Prop_Word = 31,
        Prop_XyTraces = 32,		/* sub properties of type VTCreateXyTracesInfo used in XKM */

    }
}
