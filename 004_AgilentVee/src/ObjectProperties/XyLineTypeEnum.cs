/*
 * Line styles for XY traces, valued 11 to 17; the MIN and MAX aliases span 12 to 17, leaving
 * LINE_NONE (11) outside that range.
 */
namespace Agilent.Vee.ObjectProperties
{
    internal enum XyLineTypeEnum
    {
        LINE_NONE = 11,
        LINE_SOLID = 12,
        LINE_STARTPT = 13,
        LINE_DOT = 14,
        LINE_DASH = 15,
        LINE_DASHDOT = 16,
        LINE_DASHDOTDOT = 17,
        LINETYPE_MIN = LINE_SOLID,
        LINETYPE_MAX = LINE_DASHDOTDOT
    }
}
