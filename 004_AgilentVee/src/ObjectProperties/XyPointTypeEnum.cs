/*
 * Marker shapes for XY data points, numbered 0 to 17 in steps of one; DATA_POINT_NONE takes 0.
 */
namespace Agilent.Vee.ObjectProperties
{
    enum XyPointTypeEnum
    {
        DATA_POINT_NONE = 0,
        DATA_POINT_DIAMOND = 1,
        DATA_POINT_BOX = 2,
        DATA_POINT_X = 3,
        DATA_POINT_PLUS = 4,
        DATA_POINT_SPIKE = 5,
        DATA_POINT_FILL = 6,
        DATA_POINT_TRIANGLE = 7,
        DATA_POINT_TABLE = 8,
        DATA_POINT_STARDAVID = 9,
        DATA_POINT_OCTAGON = 10,
        DATA_POINT_ARROW = 11,
        DATA_POINT_SPLAT = 12,
        DATA_POINT_LINE = 13,
        DATA_POINT_Y = 14,
        DATA_POINT_XBOX = 15,
        DATA_POINT_Z = 16,
        DATA_POINT_HOUR = 17,
        /// <summary>
        /// An alias rather than a new marker: it equals DATA_POINT_HOUR (17), so a bound of
        /// less-or-equal DATA_POINT_MAX covers every marker.
        /// </summary>
        DATA_POINT_MAX = DATA_POINT_HOUR
    }
}
