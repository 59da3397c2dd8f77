/*
 * Discovers, starts and stops Vee add-ins through one shared AddinManager instance. LoadAddins
 * scans the executable's directory for *.addin XML files and hands each Addin element to
 * LoadAddin, which checks the assembly path and calls InstantiateAddinClass. InstantiateAddinClass
 * loads the assembly, constructs its first exported add-in type and connects it to the service
 * provider. Each add-in that connects is stored in m_addins under an AddinInformation record, and
 * UnloadAddins later disconnects every stored add-in. Outcomes and failures are written to the
 * output window's "General" pane whenever that service is registered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// Utility class for managing Vee add-ins.
    /// </summary>
    public class AddinManager
    {
        #region Members
        /// <summary>
        /// Created once when the type is initialized; the constructor is private, so Instance is
        /// the only way to reach the manager.
        /// </summary>
        static readonly AddinManager m_instance = new AddinManager();
        /// <summary>
        /// AddinInformation does not override Equals or GetHashCode, so keys compare by reference
        /// and an assembly listed twice gets two separate entries.
        /// </summary>
        Dictionary<AddinInformation, IVeeAddin> m_addins;
        #endregion Members

        #region Construction and disposal

        AddinManager()
        {
            m_addins = new Dictionary<AddinInformation, IVeeAddin>();
        }

        #endregion Construction and disposal

        #region Properties

        internal static AddinManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The result of LoadAddin is ignored, so one bad entry does not stop the rest; a malformed
        /// .addin file throws from Load and ends the whole scan.
        /// </summary>
        internal void LoadAddins()
        {
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            DirectoryInfo directory = new DirectoryInfo(exeDir);
            FileInfo[] files = directory.GetFiles("*.addin");
            foreach (FileInfo fileInfo in files)
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                document.XmlResolver = null;
                document.Load(fileInfo.FullName);

                // "//Addin" matches Addin elements at any depth, so a single file may declare
                // several add-ins.
                XmlNodeList addinNodes = document.SelectNodes("//Addin");
                if (addinNodes != null)
                {
                    foreach (XmlNode addinNode in addinNodes)
                        LoadAddin(addinNode);
                }
            }
        }

        /// <summary>
        /// Entries stay in m_addins after disconnection; UnloadAddin logs each failure and the loop
        /// carries on with the next add-in.
        /// </summary>
        internal void UnloadAddins()
        {
            foreach (AddinInformation addinInfo in m_addins.Keys)
                UnloadAddin(addinInfo);
        }

        #endregion Methods

        #region Helper Methods

        /// <summary>
        /// Reads the optional Description and DisplayName children (empty string when absent) and
        /// the Assembly child. Returns false when the file is missing, serialization fails or no
        /// instance is produced; it returns true both after a successful load and when the element
        /// has no Assembly child, which is skipped without a message.
        /// </summary>
        bool LoadAddin(XmlNode addinNode)
        {
            IOutputWindow outputWindow
                = ServiceManager.Instance.GetService(typeof(SOutputWindow)) as IOutputWindow;

            string description = "";
            XmlNode descriptionNode = addinNode.SelectSingleNode("Description");
            if (descriptionNode != null)
                description = descriptionNode.InnerText;

            string displayName = "";
            XmlNode displayNameNode = addinNode.SelectSingleNode("DisplayName");
            if (displayNameNode != null)
                displayName = displayNameNode.InnerText;

            XmlNode assemblyNode = addinNode.SelectSingleNode("Assembly");
            if (assemblyNode != null)
            {
                // A relative path here is resolved against the process working directory, not the
                // directory that was scanned.
                string assemblyPath = assemblyNode.InnerText;
                if (!File.Exists(assemblyPath))
                {
                    if (outputWindow != null)
                    {
                        string text = string.Format(Properties.Resources.Addin_AssemblyDoesntExistFmt2,
                            displayName, assemblyPath);
                        outputWindow.GetPane("General").WriteLine(text);
                    }
                    return false;
                }

                IVeeAddin addin = null;
                try
                {
                    addin = InstantiateAddinClass(assemblyPath, displayName, ServiceManager.Instance);
                }
                catch (SerializationException e)
                {
                    string text = string.Format(Properties.Resources.Addin_AssemblyNotSerializableExFmt2,
                        displayName, e.Message);
                    if (outputWindow != null)
                        outputWindow.GetPane("General").WriteLine(text);
                    return false;
                }
                catch (Exception)
                {
                    throw;
                }

                if (addin == null)
                    return false;

                AddinInformation addinInfo = new AddinInformation(assemblyPath, displayName, description);
                m_addins.Add(addinInfo, addin);

                if (outputWindow != null)
                {
                    string text = string.Format(Properties.Resources.Addin_LoadedSuccessfullyFmt2,
                        displayName, assemblyPath);
                    outputWindow.GetPane("General").WriteLine(text);
                }
            }

            return true;
        }

        /// <summary>
        /// Selects the first exported type assignable to IVeeAddin, creates it through its public
        /// parameterless constructor and calls OnConnection with the given provider. Returns null,
        /// after logging, when no such type exists, when that constructor is absent, or when
        /// construction or OnConnection throws.
        /// </summary>
        public IVeeAddin InstantiateAddinClass(string assemblyPath,
                                               string displayName,
                                               IServiceProvider serviceProvider)
        {
            IVeeAddin addin = null;
            Type addinType = null;
            IOutputWindow outputWindow = serviceProvider.GetService(typeof(SOutputWindow)) as IOutputWindow;

            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            Type[] types = assembly.GetExportedTypes();
            foreach (Type type in types)
            {
                if (typeof(IVeeAddin).IsAssignableFrom(type))
                {
                    addinType = type;
                    break;
                }
            }

            if (addinType == null)
            {
                if (outputWindow != null)
                {
                    string text = string.Format(Properties.Resources.Addin_AssemblyDoesntImplementAddinIntfFmt2,
                        displayName, assemblyPath);
                    outputWindow.GetPane("General").WriteLine(text);
                }
                return null;
            }

            try
            {
                // GetConstructor with Type.EmptyTypes finds only a public, parameterless instance
                // constructor; when it is null, addin stays null and is returned.
                ConstructorInfo ci = addinType.GetConstructor(Type.EmptyTypes);
                if (ci == null)
                {
                    if (outputWindow != null)
                    {
                        string text = string.Format(Properties.Resources.Addin_ConstructorNotPublicFmt1,
                            displayName);
                        outputWindow.GetPane("General").WriteLine(text);
                    }
                }
                else
                {
                    addin = (IVeeAddin)ci.Invoke(null);
                    addin.OnConnection(serviceProvider);
                }
            }
            catch (TargetInvocationException e)
            {
                addin = null;
                if (outputWindow != null)
                {
                    string text = string.Format(Properties.Resources.Addin_InitializeFailedFmt2, displayName, e.ToString());
                    outputWindow.GetPane("General").WriteLine(text);
                }
            }
            catch (Exception e)
            {
                addin = null;
                if (outputWindow != null)
                {
                    string text = string.Format(Properties.Resources.Addin_InitializeFailedFmt2, displayName, e.ToString());
                    outputWindow.GetPane("General").WriteLine(text);
                }
            }

            return addin;
        }

        /// <summary>
        /// An exception from OnDisconnection is reported by message only, so one add-in cannot stop
        /// the others from being unloaded.
        /// </summary>
        void UnloadAddin(AddinInformation addinInfo)
        {
            try
            {
                IVeeAddin addin = m_addins[addinInfo];
                addin.OnDisconnection();
            }
            catch (Exception e)
            {
                IOutputWindow outputWindow
                    = ServiceManager.Instance.GetService(typeof(SOutputWindow)) as IOutputWindow;
                if (outputWindow != null)
                {
                    string text = string.Format(Properties.Resources.Addin_UnloadFailedFmt2, addinInfo.DisplayName, e.Message);
                    outputWindow.GetPane("General").WriteLine(text);
                }
            }
        }

        #endregion Helper Methods
    }

    /// <summary>
    /// Immutable record of one loaded add-in's assembly path, display name and description, used as
    /// the key in AddinManager.m_addins.
    /// </summary>
    internal class AddinInformation
    {
        #region Construction and disposal

        internal AddinInformation(string assemblyPath, string displayName, string description)
        {
            m_assemblyPath = assemblyPath;
            m_displayName = displayName;
            m_description = description;
        }

        #endregion Construction and disposal

        #region Properties

        internal string AssemblyPath
        {
            get
            {
                return m_assemblyPath;
            }
        }

        internal string Description
        {
            get
            {
                return m_description;
            }
        }

        internal string DisplayName
        {
            get
            {
                return m_displayName;
            }
        }

        #endregion Properties

        #region Members

        string m_displayName;
        string m_description;
        string m_assemblyPath;

        #endregion Members
    }
}
