/*
 * Maps an integer point-style property to and from its display name, and draws a small glyph for
 * each style in an owner-drawn list. XyPointTypeConverter keeps the value as an int. ConvertTo
 * checks that int against XyPointTypeEnum and gets the name from StringForXyPointType, while
 * ConvertFrom matches a name back to the enum without regard to case and returns its int.
 * XyPointTypeControl fills a ListBox with the same names and, when painting each row, passes the
 * row index to DrawPoint as the point type, so list order and enum values must match. Releasing
 * the left mouse button in the list sends an Enter keystroke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Globalization;

namespace Agilent.Vee.ObjectProperties
{
  /// <summary>
  /// Converts between the int stored for a point style and the name shown to the user; the name
  /// table is in StringForXyPointType and its inverse in XyPointTypeForString, and the two must be
  /// kept in step.
  /// </summary>
  public class XyPointTypeConverter :
    TypeConverter
  {
    public override bool CanConvertFrom(
      ITypeDescriptorContext context, 
      Type sourceType)
    {
      if ( sourceType == typeof(string) ) 
        return true;

      return base.CanConvertFrom(
        context,
        sourceType);
    }

    public override bool CanConvertTo (
      ITypeDescriptorContext context,
      Type destinationType)
    {
      // to string works fine
      if ( destinationType == typeof(string) )
        return true;

      // all other conversions use base method
      return base.CanConvertTo(
        context,
        destinationType);
    }

    public override object ConvertFrom(
      ITypeDescriptorContext context, 
      CultureInfo culture, 
      object val)
    {
      // Only string input is handled here; other source types go to the base converter. The result
      // is an int, so "diamond" comes back as the int value of DATA_POINT_DIAMOND, the same form
      // ConvertTo unboxes.
      if ( val.GetType() == typeof(string) )
      {
        string strVal = (string)val;

        // args are ignored
        XyPointTypeEnum enumVal = XyPointTypeForString(strVal);

        // special case: enum values are ints
        int enumLong = (int)enumVal;
        
        return enumLong;
      }

      return base.ConvertFrom(
        context,
        culture,
        val);
    }

    public override object ConvertTo(
      ITypeDescriptorContext context,
      CultureInfo culture,
      object val,
      Type destinationType)
    {
      if ( destinationType == typeof(string) )
      {
        // this is how we store this property
        int enumLong = (int)val;
        // An int with no matching enum member shows as "Unknown" before any cast to the enum. A
        // val that cannot be unboxed as int makes the cast above throw.
        if ( !Enum.IsDefined(typeof(XyPointTypeEnum), enumLong) ) 
          return "Unknown";

        // this is a type we understand
        // this cast will work because it is a valid value
        XyPointTypeEnum enumVal = (XyPointTypeEnum)enumLong;

        // args ignored, just get the string
        string str = XyPointTypeConverter.StringForXyPointType(enumVal);

        return str;
      }

      return base.ConvertTo(
        context,
        culture,
        val,
        destinationType);
    }

    /// <summary>
    /// These names are both what the list shows and what XyPointTypeForString accepts. For example,
    /// DATA_POINT_ARROW displays as "UpArrow" and DATA_POINT_LINE as "I"; values not listed fall to
    /// "Unknown".
    /// </summary>
    internal static string StringForXyPointType(XyPointTypeEnum pointType)
    {
      switch ( pointType )
      {
        case XyPointTypeEnum.DATA_POINT_NONE: return "Point";
        case XyPointTypeEnum.DATA_POINT_DIAMOND: return "Diamond";
        case XyPointTypeEnum.DATA_POINT_BOX: return "Box";
        case XyPointTypeEnum.DATA_POINT_X: return "X";
        case XyPointTypeEnum.DATA_POINT_PLUS: return "Plus";
        case XyPointTypeEnum.DATA_POINT_SPIKE: return "Spike";
        case XyPointTypeEnum.DATA_POINT_FILL: return "Fill";
        case XyPointTypeEnum.DATA_POINT_TRIANGLE: return "Triangle";
        case XyPointTypeEnum.DATA_POINT_TABLE: return "Table";
        case XyPointTypeEnum.DATA_POINT_STARDAVID: return "Star";
        case XyPointTypeEnum.DATA_POINT_OCTAGON: return "Octagon";
        case XyPointTypeEnum.DATA_POINT_ARROW: return "UpArrow";
        case XyPointTypeEnum.DATA_POINT_SPLAT: return "Splat";
        case XyPointTypeEnum.DATA_POINT_LINE: return "I";
        case XyPointTypeEnum.DATA_POINT_Y: return "Y";
        case XyPointTypeEnum.DATA_POINT_XBOX: return "Xbox";
        case XyPointTypeEnum.DATA_POINT_Z: return "Z";
        case XyPointTypeEnum.DATA_POINT_HOUR: return "Hourglass";
        default: return "Unknown";
      }
    }

    static XyPointTypeEnum XyPointTypeForString(string str)
    {
      // Comparisons ignore case, so "box", "BOX" and "Box" all give DATA_POINT_BOX; checks stop at
      // the first match, and since every name differs the order does not change the result.
      if ( string.Compare(str,"Point",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_NONE;
      if ( string.Compare(str,"Diamond",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_DIAMOND;
      if ( string.Compare(str,"Box",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_BOX;
      if ( string.Compare(str,"X",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_X;
      if ( string.Compare(str,"Plus",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_PLUS;
      if ( string.Compare(str,"Spike",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_SPIKE;
      if ( string.Compare(str,"Fill",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_FILL;
      if ( string.Compare(str,"Triangle",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_TRIANGLE;
      if ( string.Compare(str,"Table",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_TABLE;
      if ( string.Compare(str,"Star",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_STARDAVID;
      if ( string.Compare(str,"Octagon",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_OCTAGON;
      if ( string.Compare(str,"UpArrow",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_ARROW;
      if ( string.Compare(str,"Splat",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_SPLAT;
      if ( string.Compare(str,"I",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_LINE;
      if ( string.Compare(str,"Y",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_Y;
      if ( string.Compare(str,"Xbox",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_XBOX;
      if ( string.Compare(str,"Z",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_Z;
      if ( string.Compare(str,"Hourglass",true) == 0 )
        return XyPointTypeEnum.DATA_POINT_HOUR;

      // Any unrecognised text, including an empty string, falls back to DATA_POINT_NONE, the
      // member that displays as "Point", so a misspelt name becomes Point instead of raising an
      // error.
      return XyPointTypeEnum.DATA_POINT_NONE;
    }
  }

  /// <summary>
  /// A ListBox that shows every point style as a glyph followed by its name. It keeps one cached
  /// Pen and one SolidBrush in the row's fore color, rebuilds them only when that color changes,
  /// and releases them in Dispose.
  /// </summary>
  public class XyPointTypeControl :
    ListBox,
    IDisposable
  {
    #region Public Methods

    public XyPointTypeControl(int pointType)
    {
      // Owner-drawn fixed mode means OnDrawItem paints every row, and all rows share ItemHeight.
      DrawMode = DrawMode.OwnerDrawFixed;

      BorderStyle = BorderStyle.FixedSingle;

      // Two extra pixels of row height leave room for the glyph frame drawn in OnDrawItem.
      ItemHeight = ItemHeight + 2;

      // The order here is a contract with OnDrawItem and SelectedIndex: the item at index i is
      // drawn with point type i, so an item added out of enum order would show one style's name
      // beside another style's glyph.
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_NONE));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_DIAMOND));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_BOX));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_X));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_PLUS));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_SPIKE));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_FILL));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_TRIANGLE));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_TABLE));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_STARDAVID));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_OCTAGON));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_ARROW));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_SPLAT));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_LINE));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_Y));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_XBOX));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_Z));
      Items.Add(XyPointTypeConverter.StringForXyPointType(XyPointTypeEnum.DATA_POINT_HOUR));

      // pointType is used directly as a list index. -1 clears the selection, and a value outside
      // -1..17 makes the ListBox setter throw, since there are 18 items.
      SelectedIndex = pointType;
    }

    /// <summary>
    /// Draws the glyph for pointType using fixed pixel sizes, so bounds only set the centre and not
    /// the glyph size; undefined values draw nothing.
    /// </summary>
    public static void DrawPoint(
      int pointType, 
      System.Drawing.Graphics graphics, 
      Pen pen,
      Rectangle bounds)
    {
      if ( !Enum.IsDefined(typeof(XyPointTypeEnum), pointType) ) 
        return;

      XyPointTypeEnum enumVal = (XyPointTypeEnum)pointType;
      switch ( enumVal )
      {
        // A line from the centre to one pixel below it, the smallest mark of the set.
        case XyPointTypeEnum.DATA_POINT_NONE:
        {
          int top = bounds.Top + (bounds.Height/2);
          int center = bounds.Left + (bounds.Width/2);
          graphics.DrawLine(pen,center,top,center,top+1);
        }
        break;

        // With a = 3 the four edges join points 3 pixels above, left of, right of and below the
        // centre; a centre of (10, 8) gives (10, 5), (7, 8), (13, 8) and (10, 11).
        case XyPointTypeEnum.DATA_POINT_DIAMOND:
        {
          int a = 3;

          int center = bounds.Left + (bounds.Width/2);
          int top = bounds.Top + (bounds.Height/2) - a;

          graphics.DrawLine(pen,center,top,center-a,top+a); // upper left
          graphics.DrawLine(pen,center,top,center+a,top+a); // upper right
          graphics.DrawLine(pen,center-a,top+a,center,top+(2*a)); // lower left
          graphics.DrawLine(pen,center+a,top+a,center,top+(2*a)); // lower right
        }
        break;

        // A 6-pixel square around the centre; with bounds Left 2 and Width 20 the left edge is 2 +
        // 10 - 3 = 9 and the right edge 15.
        case XyPointTypeEnum.DATA_POINT_BOX:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top); // top
          graphics.DrawLine(pen,left,top,left,top+a);
          graphics.DrawLine(pen,left+a, top, left+a, top+a);
          graphics.DrawLine(pen,left,top+a,left+a,top+a);
        }
        break;

        // Two diagonals across a 6-pixel square centred in bounds.
        case XyPointTypeEnum.DATA_POINT_X:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top+a); // upper right
          graphics.DrawLine(pen,left+a,top,left,top+a); // upper left
        }
        break;
        // A 6-pixel vertical stem with a crossbar of the same length through its midpoint.
        case XyPointTypeEnum.DATA_POINT_PLUS:
        {
          int a = 6;

          int center = bounds.Left + (bounds.Width/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          // draw center stem
          graphics.DrawLine(pen,center,top,center,top+a); // top
          graphics.DrawLine(pen,center - (a/2),top+ (a/2),center+(a/2),top+(a/2));
        }
        break;
      // A centre spike 8 pixels tall, a pair 3 pixels out on each side at 6 pixels, and a pair 6
      // pixels out at 4 pixels. All stand on a baseline from centre-6 to centre+6; bottom stays at
      // the vertical centre + 4 while b shrinks.
      case XyPointTypeEnum.DATA_POINT_SPIKE:
      {
        int a = 3;
        int b = 8;


        int center1 = bounds.Left + (bounds.Width/2);
        int center2 = bounds.Left + (bounds.Width/2);
        int bottom = bounds.Top + (bounds.Height/2) + (b/2);

        graphics.DrawLine(pen,center1,bottom,center1,bottom-b); // top

        center1 -= a;
        center2 += a;
        b = 6;
        graphics.DrawLine(pen,center1,bottom,center1,bottom-b);
        graphics.DrawLine(pen,center2,bottom,center2,bottom-b);

        center1 -= a;
        center2 += a;
        b = 4;
        graphics.DrawLine(pen,center1,bottom,center1,bottom-b);
        graphics.DrawLine(pen,center2,bottom,center2,bottom-b);
        graphics.DrawLine(pen,center1,bottom,center2,bottom);
      }
        break;
      // Horizontal lines stacked from the bottom up: two of width 14, then two of width 10
      // starting 2 pixels further right, then four more, each one pixel higher, one pixel further
      // right and 2 pixels narrower (8, 6, 4, 2). Math.Max keeps the width at least 1. The eight
      // rows run from centre+4 up to centre-3.
      case XyPointTypeEnum.DATA_POINT_FILL:
      {
        int width = 14;
        int vertCenterOffset = 8;

        int left = bounds.Left + (bounds.Width/2) - (width/2);
        int bottom = bounds.Top + (bounds.Height/2) + (vertCenterOffset/2);

        graphics.DrawLine(pen,left,bottom,left+width,bottom);
        bottom--;
        graphics.DrawLine(pen,left,bottom,left+width,bottom);
        bottom--;
        left+=2;
        width-=4;
        graphics.DrawLine(pen,left,bottom,left+width,bottom);
        bottom--;
        graphics.DrawLine(pen,left,bottom,left+width,bottom);

        for ( int i=0; i<4; i++ )
        {
          bottom--;
          left +=1;
          width = System.Math.Max(1,width-2);
          graphics.DrawLine(pen,left,bottom,left+width,bottom);
        }
      }
        break;
        // a/2 is 2 by integer division, so the apex sits 2 pixels above the centre and the 4-pixel
        // base 3 pixels below it.
        case XyPointTypeEnum.DATA_POINT_TRIANGLE:
        {
          int a = 5;

          int center = bounds.Left + (bounds.Width/2);
          int bottom = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,center,bottom,center-(a/2),bottom+a);
          graphics.DrawLine(pen,center,bottom,center+(a/2),bottom+a);
          graphics.DrawLine(pen,center-(a/2),bottom+a,center+(a/2),bottom+a);
        }
        break;
      // The same 6-pixel diagonal cross as DATA_POINT_X, with a bar along its top edge.
      case XyPointTypeEnum.DATA_POINT_TABLE:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top+a); // upper right
          graphics.DrawLine(pen,left+a,top,left,top+a); // upper left
          graphics.DrawLine(pen,left,top,left+a,top);
        }
        break;
      // Drawn row by row downward from 3 pixels above the centre: a point, a 6-pixel bar, short
      // side ticks, vertical side strokes, ticks again, another 6-pixel bar and a closing point,
      // giving a figure that is symmetric left to right.
      case XyPointTypeEnum.DATA_POINT_STARDAVID:
        {
          int a = 6;

          int center = bounds.Left + (bounds.Width/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,center,top,center,top+1); // top
          ++top;
          graphics.DrawLine(pen,center-3,top,center+3,top); // top
          ++top;
          graphics.DrawLine(pen,center-2,top,center-1,top); // left
          graphics.DrawLine(pen,center+1,top,center+2,top); // right
          ++top;
          graphics.DrawLine(pen,center-2,top,center-2,top+1); // left
          graphics.DrawLine(pen,center+2,top,center+2,top+1); // right
          ++top;
          graphics.DrawLine(pen,center-2,top,center-1,top); // left
          graphics.DrawLine(pen,center+1,top,center+2,top); // right
          ++top;
          graphics.DrawLine(pen,center-3,top,center+3,top); // top
          graphics.DrawLine(pen,center,top,center,top+1);
        }
        break;
      // With a = 2 and centre (cx, cy): the top edge runs cx-2..cx+2 at cy-4, diagonals go out to
      // cx±4 at cy-2, verticals run cy-1..cy+1, diagonals come back in to cx±2 at cy+4, and the
      // bottom edge is there. The steps of a+1, a+1 and a move top through cy-1, cy+2 and cy+4.
      case XyPointTypeEnum.DATA_POINT_OCTAGON:
        {
          int a = 2;  // 2 will produce an octagon

          int left = bounds.Left + (bounds.Width/2) - a;
          int right = bounds.Left + (bounds.Width/2) + a;
          int top = bounds.Top + (bounds.Height/2) - (2*a);

          graphics.DrawLine(pen,left,top,right,top); // top
          graphics.DrawLine(pen,left,top,left-a,top+a);
          graphics.DrawLine(pen,right,top,right+a,top+a);
          top += (a+1);

          graphics.DrawLine(pen,left-a,top,left-a,top+a);
          graphics.DrawLine(pen,right+a,top,right+a,top+a);
          top += (a+1);

          graphics.DrawLine(pen,left-a,top,left,top+a);
          graphics.DrawLine(pen,right+a,top,right,top+a);

          top += a;
          graphics.DrawLine(pen,left,top,right,top);  // bottom
        }
        break;

      // A 6-pixel vertical shaft, a crossbar at its midpoint, and two diagonals from the top of
      // the shaft down to the crossbar ends, closing a triangle at the top.
      case XyPointTypeEnum.DATA_POINT_ARROW:
        {
          int pipSize = 6;

          int center = bounds.Left + (bounds.Width/2);
          int bottom = bounds.Top + (bounds.Height/2) - (pipSize/2);

          graphics.DrawLine(pen,center,bottom,center,bottom+pipSize);
          graphics.DrawLine(pen,center-(pipSize/2),bottom+(pipSize/2),center+(pipSize/2),bottom+(pipSize/2));
          graphics.DrawLine(pen,center,bottom,center-(pipSize/2),bottom+(pipSize/2));
          graphics.DrawLine(pen,center,bottom,center+(pipSize/2),bottom+(pipSize/2));
        }
        break;
      // DATA_POINT_X's diagonal cross overlaid with DATA_POINT_PLUS's upright cross, both 6 pixels
      // across and sharing one centre.
      case XyPointTypeEnum.DATA_POINT_SPLAT:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top+a); // upper right
          graphics.DrawLine(pen,left+a,top,left,top+a); // upper left

          int center = bounds.Left + bounds.Width/2;
          int bottom = bounds.Top + bounds.Height/2 - (a/2);

          graphics.DrawLine(pen,center,bottom,center,bottom+a);
          graphics.DrawLine(pen,center-(a/2),bottom+(a/2),center+(a/2),bottom+(a/2));
        }
        break;
      // A 6-pixel vertical bar with a 2-pixel cap at each end.
      case XyPointTypeEnum.DATA_POINT_LINE:
        {
          int pipSize = 6;

          int center = bounds.Left + (bounds.Width/2);
          int bottom = bounds.Top + (bounds.Height/2) - (pipSize/2);

          graphics.DrawLine(pen,center,bottom,center,bottom+pipSize);
          graphics.DrawLine(pen,center-1,bottom,center+1,bottom);
          graphics.DrawLine(pen,center-1,bottom+pipSize,center+1,bottom+pipSize);
        }
        break;
      // Two arms from the top corners of a 6-pixel square meet at its centre, and a stem runs from
      // there to the bottom edge.
      case XyPointTypeEnum.DATA_POINT_Y:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+(a/2),top+(a/2));
          graphics.DrawLine(pen,left+a,top,left+(a/2),top+(a/2));
          graphics.DrawLine(pen,left+(a/2),top+(a/2),left+(a/2),top+a);
        }
        break;
      // A 4-pixel square with a one-pixel diagonal tick out of each corner; top is moved down by a
      // so the lower ticks start at the bottom corners.
      case XyPointTypeEnum.DATA_POINT_XBOX:
        {
          int a = 4;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top); // top
          graphics.DrawLine(pen,left,top,left,top+a);
          graphics.DrawLine(pen,left+a, top, left+a, top+a);
          graphics.DrawLine(pen,left,top+a,left+a,top+a);

          graphics.DrawLine(pen,left,top,left-1,top-1);
          graphics.DrawLine(pen,left+a,top, left+a+1,top-1);

          top+=a;
          graphics.DrawLine(pen,left,top,left-1,top+1);
          graphics.DrawLine(pen,left+a,top, left+a+1,top+1);
        }
        break;

      // Top edge, a diagonal from top-right to bottom-left, bottom edge, and a middle bar that
      // stops one pixel short of each side.
      case XyPointTypeEnum.DATA_POINT_Z:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top);
          graphics.DrawLine(pen,left+a,top,left,top+a);
          graphics.DrawLine(pen,left,top+a,left+a,top+a);
          graphics.DrawLine(pen,left+1,top+(a/2),left+a-1,top+(a/2));
        }
        break;
      // Both diagonals of a 6-pixel square plus its top and bottom edges, leaving the sides open.
      case XyPointTypeEnum.DATA_POINT_HOUR:
        {
          int a = 6;

          int left = bounds.Left + (bounds.Width/2) - (a/2);
          int top = bounds.Top + (bounds.Height/2) - (a/2);

          graphics.DrawLine(pen,left,top,left+a,top+a);
          graphics.DrawLine(pen,left+a,top,left,top+a);
          graphics.DrawLine(pen,left,top,left+a,top);
          graphics.DrawLine(pen,left,top+a,left+a,top+a);
        }
        break;
      }
    }

    #endregion
    //
    // Overrides
    //
    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
      // Only the drawing objects created in OnDrawItem are released; either may still be null if
      // no row was ever painted.
      if ( disposing )
      {
        if ( m_foreColorPen != null )
          m_foreColorPen.Dispose();
        if ( m_foreColorBrush != null )
          m_foreColorBrush.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion
    //
    // Protected Events
    //
    #region Protected Events

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      // Background and focus rectangle come first, so the glyph and text are painted on top of the
      // row's highlight.
      e.DrawBackground();
      e.DrawFocusRectangle();

      Rectangle bounds = e.Bounds; 
      int a = 2;

      // The glyph frame is a 20-pixel-wide box inset 2 pixels from the left and 1 from the top;
      // with ItemHeight 15 it is 15 - 2 - 1 = 12 pixels tall.
      bounds.X += a;
      bounds.Y += (a/2);
      bounds.Width = 20;
      bounds.Height = this.ItemHeight - a - 1;

      // dispose old resource
      // create new resource
      // should only happen when the color changes
      if ( m_foreColorBrush == null )
        m_foreColorBrush = new SolidBrush(e.ForeColor);
      else if ( m_foreColorBrush.Color != e.ForeColor )
      {
        // The old brush is disposed before being replaced, so only one is held at a time; rows
        // painted alternately in two fore colors rebuild it on each change.
        m_foreColorBrush.Dispose();
        m_foreColorBrush = new SolidBrush(e.ForeColor);
      }

      SolidBrush brush = m_foreColorBrush;
      // The row index is used as the point type, which relies on the item order set in the
      // constructor.
      int pointType = e.Index;

      if ( m_foreColorPen == null )
        m_foreColorPen = new Pen(e.ForeColor);
      else if ( m_foreColorPen.Color != e.ForeColor )
      {
        m_foreColorPen.Dispose();
        m_foreColorPen = new Pen(e.ForeColor);
      }
      
      Pen pen = m_foreColorPen;
      // The frame is drawn before the glyph, so the glyph's lines sit inside it.
      e.Graphics.DrawRectangle(pen,bounds);

      DrawPoint(pointType,e.Graphics,pen,bounds);

      // The text starts 4 pixels right of the glyph frame and uses the full row bounds for its
      // other edges.
      RectangleF r = e.Bounds;
      r.X = bounds.Right + 4;

      string text = (string)Items[e.Index];
      e.Graphics.DrawString(text,e.Font,brush,r);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // this is the superior way of checking the mouse
      // when the item changes, we dont want to close the dialog
      // so we dont use the selected index changed event
      if ( e.Button == MouseButtons.Left )
        SendKeys.Send("{Enter}");
      
      // Only left-button releases send Enter; the base handler still runs afterwards for every
      // button.
      base.OnMouseUp(e);
    }

    #endregion

    /// <summary>
    /// Cached drawing objects in the last fore color used; they are created and replaced only in
    /// OnDrawItem and released in Dispose.
    /// </summary>
    Pen m_foreColorPen;
    SolidBrush m_foreColorBrush;
  }
}
