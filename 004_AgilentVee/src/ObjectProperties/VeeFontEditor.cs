using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.ObjectProperties
{
    /// <summary>
    /// Modal editor of a font property: the engine's own font dialog picks the font, and the font
    /// it names comes back as a new VeeFont.
    /// </summary>
    public class VeeFontEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// On cancel the value comes back unchanged. When the dialog asks for the object to fit
        /// the new font, VeeFont.DoResize is set for the descriptor that writes the value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            VeeFont font = (VeeFont)value;
            int newFontIndex;
            bool doResize;
            bool changed = VeerunNativeMethods.propShowOldVeeFontDialog(font.CurrentFontIndex, font.DefaultFontIndex,
                out newFontIndex, font.ReadOnly, font.AllowResize, out doResize);
            if (changed)
            {
                VeeFont.DoResize = doResize;
                short size;
                bool bold, italic;
                string name = FontInfo(newFontIndex, out size, out bold, out italic);
                value = new VeeFont(newFontIndex, name, size, bold, italic, font.DefaultFontIndex, font.DefaultFontName,
                    font.ReadOnly, font.AllowResize);
            }
            return value;
        }

        /// <summary>
        /// The name, size and style of the engine's font at fontIndex.
        /// </summary>
        internal static string FontInfo(int fontIndex, out short size, out bool bold, out bool italic)
        {
            int nameLen = VeerunNativeMethods.propFontNameLenFromFontIndex(fontIndex);
            StringBuilder name = new StringBuilder(nameLen);
            VeerunNativeMethods.propFontInfoFromFontIndex(fontIndex, name, nameLen, out size, out bold, out italic);
            return name.ToString();
        }
    }
}
