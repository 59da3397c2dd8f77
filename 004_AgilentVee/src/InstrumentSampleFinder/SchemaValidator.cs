/*
 * Reads an XSD embedded as a manifest resource and validates XML files against it, collecting
 * message strings. The constructor maps the one accepted schema name to its resource, reads it,
 * and takes the first top-level element declaration as the required root name. ValidateFile reads
 * the file with schema validation turned on, checks the name and namespace of the first element,
 * and then reads to the end. Reader warnings, reader errors and thrown exceptions all end up in a
 * static collection. That collection and the failure flag are shared by all instances, and each
 * ValidateFile call replaces them.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Specialized;

namespace Agilent.Vee.InstrumentSampleFinder
{
    public class SchemaValidator
    {
        private XmlSchema m_schema;
        private string m_rootElementName;

        // set default value to false
        internal static bool s_validationFailed;
        /// <summary>
        /// Static so that the static handler can reach them. ValidateFile resets both at the start
        /// of each call.
        /// </summary>
        internal static StringCollection s_errorStringCollection;

        public SchemaValidator(string schemaName)
        {
            string resourceName;

            // Any other name throws ArgumentException before any resource is read.
            if (schemaName == @"Agilent.Vee.InstrumentSampleFinder.InstrSampleSnippet")
                resourceName = @"Agilent.Vee.InstrumentSampleFinder.InstrSampleSnippet.xsd";
            else
                throw new ArgumentException(@"unrecognized value", @"schemaName");

            Assembly thisExe = Assembly.GetExecutingAssembly();
            string fullName = thisExe.FullName;
            string thisExeLocation = thisExe.ToString();

            using (Stream schemaStream = thisExe.GetManifestResourceStream(resourceName))
            {
                ValidationEventHandler veh = new ValidationEventHandler(ValidationEventHandler);
                m_schema = XmlSchema.Read(schemaStream, veh);
            }

            // The first XmlSchemaElement in Items becomes the root. If there is none,
            // m_rootElementName stays null and every file fails the root check.
            foreach (object schemaItem in m_schema.Items)
            {
                XmlSchemaElement xse = schemaItem as XmlSchemaElement;
                if (xse != null)
                {
                    m_rootElementName = xse.Name;
                    break;
                }
            }
        }

        public string RootNamespaceName
        {
            get { return m_schema.TargetNamespace; }
        }

        /// <summary>
        /// Returns true when validation failed, not when it passed. Messages come back through
        /// errorStrings.
        /// </summary>
        public bool ValidateFile(string path, out StringCollection errorStrings)
        {
            errorStrings = new StringCollection();
            s_errorStringCollection = errorStrings;
            s_validationFailed = false;

            XmlReaderSettings settings =
                new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler +=
                new ValidationEventHandler(ValidationEventHandler);
            settings.Schemas.Add(m_schema);

            XmlReader reader = XmlReader.Create(path, settings);
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.LocalName != m_rootElementName)
                        {
                            // Root mismatches are thrown as plain Exception, so they are recorded
                            // under the "FATAL ERROR: " prefix.
                            throw new Exception(@"Root element must be <"
                                + m_rootElementName + @">");
                        }
                        else if (reader.NamespaceURI != m_schema.TargetNamespace)
                        {
                            throw new Exception(@"Root element namespace URI must be "
                                + m_schema.TargetNamespace);
                        }
                        break;
                    }
                }

                // Reading to the end is what triggers validation events for the rest of the
                // document.
                while (reader.Read()) { ; }
            }
            catch (XmlSchemaException xse)
            {
                s_errorStringCollection.Add(@"FATAL SCHEMA ERROR: " + xse.Message);
                s_validationFailed = true;
            }
            catch (XmlException xe)
            {
                s_errorStringCollection.Add(@"FATAL XML ERROR: " + xe.Message);
                s_validationFailed = true;
            }
            catch (Exception e)
            {
                s_errorStringCollection.Add(@"FATAL ERROR: " + e.Message);
                s_validationFailed = true;
            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return s_validationFailed;
        }

        /// <summary>
        /// Only errors set the failure flag. A file with nothing but warnings still returns false,
        /// though each warning is recorded.
        /// </summary>
        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Error)
            {
                s_errorStringCollection.Add(@"VALIDATION " + e.Severity.ToString().ToUpper() + @": " + e.Message);
                s_validationFailed = true;
            }
            else
            {
                s_errorStringCollection.Add(@"VALIDATION " + e.Severity.ToString().ToUpper() + @": " + e.Message);
            }
        }
    }
}
