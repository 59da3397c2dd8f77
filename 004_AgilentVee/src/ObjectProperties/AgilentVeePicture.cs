/*
 * Carries a picture property's file name, display mode and dialog settings as one fixed value,
 * shows that value as text in a property grid, and edits it through a native modal dialog.
 * VeePictureConverter turns a VeePicture into its display string. VeePictureEditor hands the
 * current values to the native dialog and, on success, builds a new VeePicture with the returned
 * path and mode. The editor copies the available modes, help tag, file-edit flag and read-only
 * flag unchanged from the value it received.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.ObjectProperties
{
  /// <summary>
  /// Read-only after construction: each field is set once in the constructor and exposed only
  /// through a getter, so an edit produces a new instance instead of changing this one.
  /// </summary>
  public class VeePicture
  {
    string m_fileName;
    short m_availableModes;
    byte m_mode;
    string m_helpLinkName;
    bool m_bDisableFileEditing;
    private bool m_readOnly;

    public VeePicture(string fileName, 
                      byte mode, 
                      short availModes,
                      string helpLinkName,
                      bool bDisableFileEditing,
                      bool bReadOnly)
    {
      // init members
      m_fileName = fileName;
      m_mode = mode;
      m_availableModes = availModes;
      m_helpLinkName = helpLinkName;
      m_bDisableFileEditing = bDisableFileEditing;
      m_readOnly = bReadOnly;
    }

    public string FileName
    {
      get
      {
        return m_fileName;
      }
    }

    public byte Mode
    {
      get
      {
        return m_mode;
      }
    }

    public short AvailableModes
    {
      get
      {
        return m_availableModes;
      }
    }

    public string HelpLinkName
    {
      get
      {
        return m_helpLinkName;
      }
    }

    public bool DisableFileEditing
    {
      get
      {
        return m_bDisableFileEditing;
      }
    }

    public bool ReadOnly
    {
      get
      {
        return m_readOnly;
      }
    }
  }

  /// <summary>
  /// The constants mirror the mode byte held in VeePicture.Mode; only the first four get a label in
  /// ConvertTo.
  /// </summary>
  public class VeePictureConverter :
    TypeConverter
  {
    const byte PICTURE_SCALED = 0;
    const byte PICTURE_CENTERED = 1;
    const byte PICTURE_TILED = 2;
    const byte PICTURE_ACTUAL = 3;
    const byte PICTURE_CENTERED_ICON = 4;
    const byte PICTURE_COMPRESS_IF_NECESSARY = 5;
    
    public override bool CanConvertTo(
      ITypeDescriptorContext context, 
      Type destinationType)
    {
      if ( destinationType == typeof(string) )
        return true;

      return base.CanConvertTo(
        context, 
        destinationType);
    }

    public override object ConvertTo(
      ITypeDescriptorContext context, 
      System.Globalization.CultureInfo culture, 
      object val, 
      Type destinationType)
    {
      if ( destinationType == typeof(string) )
      {
        // we know the type is this, because this is our converter
        VeePicture aFileAndMode = (VeePicture)val;
        string filepath = aFileAndMode.FileName;

        // Both null and "" display as "(none)", and in that case the native path check is never
        // called.
        if (filepath == null || filepath == string.Empty)
          return "(none)";

        // check: is this file in the installpath dir?
        byte type = 1;
        // When the native check reports the path as lying under the install path's subdirectories,
        // only the file name is shown, so a full path ending in logo.bmp displays as logo.bmp.
        if (VeerunNativeMethods.propIsFileNameInInstallPathSubDir(filepath, type))
          filepath = System.IO.Path.GetFileName(filepath);

        // Zero available modes means no mode label applies, so the path (possibly shortened above)
        // is returned bare, without quotes.
        if ( aFileAndMode.AvailableModes == 0 )
          return filepath;
        else
        {
          // assemble the string
          string description;

          // Example: mode 2 with the shortened name logo.bmp gives "logo.bmp", Tiled, with the
          // quotes included. Any other mode byte, including 4 and 5, reaches the default case,
          // which returns the unquoted FileName as stored rather than the shortened path.
          switch ( aFileAndMode.Mode )
          {
            case PICTURE_SCALED:
              description = "\"" + filepath + "\"" + ", Scaled";
              break;
            case PICTURE_CENTERED:
              description = "\"" + filepath + "\"" + ", Centered";
              break;
            case PICTURE_TILED:
              description = "\"" + filepath + "\"" + ", Tiled";
              break;
            case PICTURE_ACTUAL:
              description = "\"" + filepath + "\"" + ", Actual";
              break;
            default:
              description = aFileAndMode.FileName;
              break;
          }

          return description;
        }
      }

      return base.ConvertTo(
        context, 
        culture, 
        val, 
        destinationType);
    }
  }

  public class VeePictureEditor :
    UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      // cast and extract
      VeePicture aFileAndMode = (VeePicture)value;
      string filepath = aFileAndMode.FileName;
      byte mode = aFileAndMode.Mode;
      string internalHelpTag = aFileAndMode.HelpLinkName;
      short w = aFileAndMode.AvailableModes;
      byte pictureMode;

      bool bDisableFileEdit = aFileAndMode.DisableFileEditing;
      bool readOnly = aFileAndMode.ReadOnly;

      // The native dialog writes the chosen path into this buffer, and the same count is passed as
      // the buffer's size.
      int cchPicPath = 3000;
      System.Text.StringBuilder picPath = new System.Text.StringBuilder(cchPicPath);
      bool ok = VeerunNativeMethods.propShowOldVeePictureDialog(filepath,
                                                                mode,
                                                                w,
                                                                internalHelpTag,
                                                                bDisableFileEdit,
                                                                picPath,
                                                                cchPicPath,
                                                                out pictureMode,
                                                                readOnly);
      // On false the incoming value is returned untouched, so the grid sees no change; pictureMode
      // is read only on this success path.
      if ( ok )
      {
        string newFileName = picPath.ToString();
        // Only the path and mode come from the dialog; w, the help tag and both flags are carried
        // over from the old value.
        VeePicture newPicture = new VeePicture(newFileName,
                                               pictureMode,
                                               w,
                                               internalHelpTag,
                                               bDisableFileEdit,
                                               readOnly);
        value = newPicture;
      }

      return value;
    }
  }
}
