/*
 * Parses and formats a magnitude/phase pair written as "(mag, @phase)" and exposes it in a
 * property grid as an expandable VeePComplex with Mag and Phase sub-properties. Both directions
 * use the culture's list separator, so a string that ConvertTo produces for one culture is in the
 * form ConvertFrom expects for that culture. CreateInstance rebuilds the value from edited
 * sub-properties through the two-argument VeePComplex constructor.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Globalization;

namespace Agilent.Vee.ObjectProperties
{
  public class VeePComplexConverter :
    ExpandableObjectConverter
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

    public override bool CanConvertTo(
      ITypeDescriptorContext context, 
      Type sourceType)
    {
      if ( sourceType == typeof(string) ) 
        return true;

      return base.CanConvertTo(
        context, 
        sourceType);
    }

    public override object ConvertFrom(
      ITypeDescriptorContext context, 
      CultureInfo culture, 
      object val)
    {
      if ( val.GetType() == typeof(string) )
      {
        string strVal = (string)val;

        // trim the string
        string aString = strVal.Trim();

        // check for "empty"
        if ( aString.Length == 0 )
          throw new ArgumentException("Invalid empty string");

        // check for leading decoration
        int index = aString.IndexOf("(");
        // Everything up to and including the first "(" is dropped, so "(1.5, @90)" becomes "1.5,
        // @90)"; a string that was only "(" fails the empty check after trimming.
        if ( index >= 0 )
        {
          if ( aString.Length < (index + 1) )
            throw new ArgumentException("bad string, expected '(x,@y)' format");

          aString = aString.Substring(index+1);
          aString = aString.Trim();
          if ( aString.Length == 0 )
            throw new ArgumentException("bad string, expected '(x,@y)' format");
        }

        // check for trailing decoration
        index = aString.LastIndexOf(")");
        // Everything from the last ")" onward is dropped, so "1.5, @90)" becomes "1.5, @90". Both
        // parentheses are optional: a bare "1.5, @90" passes through both steps unchanged.
        if ( index >= 0 )
        {
          if ( aString.Length == 1 )
            throw new ArgumentException("bad string, expected '(x,@y)' format");

          aString = aString.Substring(0,index);
          aString = aString.Trim();
          if ( aString.Length == 0 )
            throw new ArgumentException("bad string, expected '(x,@y)' format");
        }

        // if no culture, then use ambient/default culture
        if ( culture == null )
          culture = CultureInfo.CurrentCulture;

        // but their seperator (might be ",")
        string sep = culture.TextInfo.ListSeparator;
        // Each character of the separator splits on its own. With "," the text "1.5, @90" gives
        // "1.5" and " @90", while a number containing the separator, such as 1,000, yields three
        // parts and is rejected.
        char[] sepArray = sep.ToCharArray();

        // split our string into two parts
        string[] strArray = aString.Split(sepArray);
        if ( strArray.Length != 2 )
          throw new ArgumentException("bad string, expected '(x,@y)' format");

        // grab two numbers
        double[] aPairD = new double[2];
        aPairD[0] = Convert.ToDouble(strArray[0], culture);

        // check for leading decoration
        index = strArray[1].IndexOf("@");
        // The "@" and anything before it are removed from the second part only, and the "@" is
        // optional, so " @90" and "90" both parse as 90.
        if ( index >= 0 )
        {
          if ( strArray[1].Length < (index + 1) )
            throw new ArgumentException("bad string, expected '(x,@y)' format");

          strArray[1] = strArray[1].Substring(index+1);
          strArray[1] = strArray[1].Trim();
          if ( strArray[1].Length == 0 )
            throw new ArgumentException("bad string, expected '(x,@y)' format");
        }

        aPairD[1] = Convert.ToDouble(strArray[1], culture);

        // this is ours
        VeePComplex aVeePComplex = new VeePComplex();
        aVeePComplex.Mag = aPairD[0];
        aVeePComplex.Phase = aPairD[1];
        return aVeePComplex;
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
        // we know the type is this, because this is our converter
        VeePComplex aVeePComplex = (VeePComplex)val;

        // use ambient/default culture
        if ( culture == null )
          culture = CultureInfo.CurrentCulture;

        // but their seperator (might be ",")
        string sep = culture.TextInfo.ListSeparator;

        // Formatted with the culture argument, as ConvertFrom reads it back.
        string mag = Convert.ToString(aVeePComplex.Mag, culture);
        string phase = Convert.ToString(aVeePComplex.Phase, culture);

        // For en-US, Mag 1.5 and Phase 90 give "(1.5, @90)", which ConvertFrom splits back into
        // the same pair.
        string aStr = "(" + mag + sep + " @" + phase + ")";

        return aStr;
      }

      return base.ConvertTo(
        context, 
        culture, 
        val, 
        destinationType);
    }

    public override bool GetPropertiesSupported(
      ITypeDescriptorContext context)
    {
      // Returning true lets the grid expand the value into the sub-properties listed by
      // GetProperties.
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(
      ITypeDescriptorContext context,
      object val,
      Attribute[] attributes)
    {
      PropertyDescriptorCollection aCol = TypeDescriptor.GetProperties(typeof(VeePComplex), attributes);

      string[] sortOrder = new string[]{
        "Mag",
        "Phase"
      };

      // Sorting on these names puts Mag above Phase in the grid, whatever order reflection
      // returns.
      return aCol.Sort(sortOrder);
    }

    public override bool GetCreateInstanceSupported(
      ITypeDescriptorContext context)
    {
      return true;
    }

    public override object CreateInstance(
      ITypeDescriptorContext context,
      IDictionary propertyValues)
    {
      // propertyValues must hold boxed doubles under "Mag" and "Phase"; any other boxed type makes
      // the casts throw.
      object mag = propertyValues["Mag"];
      double dMag = (double)mag;

      object phase = propertyValues["Phase"];
      double dPhase = (double)phase;

      return new VeePComplex(dMag,dPhase);
    }
  }
}
