/*
 * Backs the color coding settings with a ColorCodingSelectionDialog and XML files. Tree, selection
 * and changed-device queries are forwarded to the dialog, with r, g, b turned into an opaque Color
 * first. Import reads device name and value pairs from a chosen file and passes each to native
 * code. Export rebuilds the shared XmlDocument, calls native code, and saves whatever
 * WriteColorCoding appended under the colorCodingSettings element in the meantime.
 */
using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ColorCoding;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    class ColorCodingSetting : MarshalByRefObject, SColorCodingSettings, IColorCodingSettings
    {
        /// <summary>
        /// Created once in the constructor and reused, so nodes, selection and Initialized persist
        /// across every Change call.
        /// </summary>
        private ColorCodingSelectionDialog ccSelDlg;
        private XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Set only by Export, to the colorCodingSettings element; WriteColorCoding appends to it,
        /// so it needs Export to have set it first.
        /// </summary>
        private XmlNode rootNode;

        public ColorCodingSetting()
        {
            ccSelDlg = new ColorCodingSelectionDialog();
        }

        private void WriteColorNode(XmlDocument doc, XmlNode rootNode, String deviceName, String colorValue)
        {
            // Each device becomes an element with exactly a name and a value attribute, the shape
            // Import later requires.
            XmlElement element = doc.CreateElement("device");
            element.SetAttribute("name", deviceName);
            element.SetAttribute("value", colorValue);
            rootNode.AppendChild(element);
        }

        #region IColorCodingSettings

        void IColorCodingSettings.AddNode(string name, string parentName, string colorName, int cIndex,
            int r, int g, int b)
        {
            // FromArgb with three values gives alpha 255 and throws ArgumentException if any
            // component lies outside 0 to 255.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(r, g, b);

            ccSelDlg.AddNode(name, parentName, colorName, cIndex, color);
        }

        bool IColorCodingSettings.IsCCTreeViewInitialized()
        {
            return ccSelDlg.Initialized;
        }

        int IColorCodingSettings.GetChangedCount()
        {
            return ccSelDlg.GetChangedCount();
        }

        int IColorCodingSettings.GetChangedDeviceColorIndexAt(int ndx)
        {
            return ccSelDlg.GetChangedDeviceColorIndexAt(ndx);
        }

        string IColorCodingSettings.GetChangedDeviceNameAt(int ndx)
        {
            return ccSelDlg.GetChangedDeviceNameAt(ndx);
        }

        void IColorCodingSettings.SetInitialized(bool bInit)
        {
            ccSelDlg.Initialized = bInit;
        }

        void IColorCodingSettings.Clear()
        {
            ccSelDlg.Clear();
        }

        void IColorCodingSettings.Reset()
        {
            ccSelDlg.Reset();
        }

        void IColorCodingSettings.SetSelectedColor(string name, int index, int r, int g, int b)
        {
            System.Drawing.Color color = System.Drawing.Color.FromArgb(r, g, b);

            ccSelDlg.SelectedColorName = name;
            ccSelDlg.SelectedColorIndex = index;
            ccSelDlg.SelectedColor = color;
        }

        void IColorCodingSettings.SetDeviceColor(string name, string colorName, int index, int r, int g, int b)
        {
            System.Drawing.Color color = System.Drawing.Color.FromArgb(r, g, b);

            ccSelDlg.SetNode(name, colorName, index, color);
        }

        bool IColorCodingSettings.Change()
        {
            // Returns true only when the dialog closes with OK; cancelling or closing it gives
            // false.
            if (ccSelDlg.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        void IColorCodingSettings.Import()
        {
            // True here marks a failed load or a malformed file, not success.
            bool bLoadOK = false;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "*.xml|*.xml";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                String xmlFile = openFileDialog.FileName;

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(xmlFile);
                }
                catch(XmlException ex)
                {
                    bLoadOK = true;
                    MessageBox.Show(ex.Message, "Invalid Color Coding XML File");
                }

                if(bLoadOK == true)
                    return;

                // Searches only direct children of the root element, which is where Export places
                // colorCodingSettings.
                XmlNode node = doc.DocumentElement.SelectSingleNode("colorCodingSettings");
                if (node != null)
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        XmlNode innerNode = node.ChildNodes.Item(i);
                        // Each child must be an element with exactly two attributes, name and
                        // value; a comment node or an extra attribute stops the loop and reports a
                        // bad format.
                        if (innerNode == null || innerNode.Attributes == null || innerNode.Attributes.Count != 2)
                        {
                            bLoadOK = true; //failed to load
                            break;
                        }

                        XmlNode nameAttr = innerNode.Attributes.GetNamedItem("name");
                        XmlNode valueAttr = innerNode.Attributes.GetNamedItem("value");
                        if (nameAttr == null || valueAttr == null)
                        {
                            bLoadOK = true; //failed to load
                            break;
                        }

                        String deviceName = nameAttr.Value;
                        String colorValue = valueAttr.Value;

                        // Pairs are applied one by one, so when native code rejects one, the pairs
                        // before it stay applied and no format message follows.
                        if (VeerunNativeMethods.ColorCoding_SetInfo(deviceName, colorValue) == false)
                        {
                            MessageBox.Show("Invalid device name(" + deviceName + ") or color value(" + colorValue + ")",
                                                       "Invalid Color Coding Property");
                            return;
                        }
                    }
                }
                else
                {
                    // A root without a colorCodingSettings child counts as bad format, while an
                    // empty one imports nothing and shows no message.
                    bLoadOK = true;
                }

                if (bLoadOK == true)
                {
                    MessageBox.Show("Invalid Color Coding File Format", "Invalid Color Coding Property");
                }
            }
        }

        void IColorCodingSettings.WriteColorCoding(String deviceName, String colorValue)
        {
            WriteColorNode(doc, rootNode, deviceName, colorValue);
        }

        void IColorCodingSettings.Export()
        {
            // Saving Configuration Dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "ColorCoding.xml";
            saveFileDialog.Filter = "*.xml|*.xml";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                String xmlFile = saveFileDialog.FileName;

                // Clearing and reloading the skeleton discards device nodes from any earlier
                // export, so only nodes WriteColorCoding appends after this point are saved.
                doc.RemoveAll();
                doc.LoadXml("<configuration><colorCodingSettings></colorCodingSettings></configuration>");
                rootNode = doc.DocumentElement.LastChild;

                VeerunNativeMethods.ColorCoding_GetInfo();

                XmlTextWriter writer = new XmlTextWriter(xmlFile, Encoding.UTF8);
                // Indented formatting puts each device element on its own line; closing the writer
                // flushes and releases the file.
                writer.Formatting = Formatting.Indented;
                doc.Save(writer);
                writer.Close();
            }
        }
        #endregion
    }
}
