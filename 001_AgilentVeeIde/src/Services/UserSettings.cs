/*
 * Reads and writes per-user settings stored as strings in one ClientSettingsSection of a mapped
 * configuration. That configuration pairs the executable's .config file with a user.config in the
 * application-data folder for this product flavor and major version. The constructor first runs
 * PreVersionCompatible, which may seed user.config and vee.io from the newest earlier version's
 * folder, then snapshots user.config into a temp backup and opens the configuration. Read and
 * Write only touch the in-memory section. Nothing reaches disk until Save, which takes a named
 * per-user mutex, restores the backup if the file changed meanwhile, writes the whole section and
 * releases the mutex.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;
using Mutex = System.Threading.Mutex;
using System.Security.AccessControl;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Derives from MarshalByRefObject, so an instance can be used by reference across application
    /// domains.
    /// </summary>
    class UserSettings : MarshalByRefObject,SUserSettings, IUserSettings, IUserSettingsInternal
    {
        /// <summary>
        /// Names of the section group and section opened in the constructor; every Read, Write and
        /// SettingExists works on this one section only.
        /// </summary>
        private const string c_sectionGroupName = "userSettings";
        private const string c_sectionName = "Agilent.Vee.Properties.Settings";
        private const string c_userConfigName = "user.config"; // must match ApplicationSettingsBase.FileName
        private const string c_veeIO = "vee.io";

        // for version upgrade
        private DateTime m_userFileModifyTime;
        /// <summary>
        /// Kept open from the constructor until RestoreBackUpFile closes it; stays null when no
        /// user.config existed at construction.
        /// </summary>
        private FileStream m_backUpFileStream;

        /// <summary>
        /// Passed to ProductInfo.GetProductName both for the folder paths and for the mutex name.
        /// </summary>
        private int m_flavor; // user for constructing path name for version upgrade
        private Configuration m_config;
        /// <summary>
        /// Fixed at construction, so all setting changes land in this one section object, which
        /// Save later writes.
        /// </summary>
        private readonly ClientSettingsSection m_section;

        /// <summary>
        /// Temp file holding user.config as it was at construction; null if there was no such file
        /// then.
        /// </summary>
        private string m_backUpFilePath;
        /// <summary>
        /// Set by PreVersionCompatible when this version had no user.config. While it is set,
        /// RestoreBackUpFile deletes user.config before each save so the save writes it fresh.
        /// </summary>
        private bool m_isFirstTimeLaunching;

        /// <summary>
        /// When an instance of this object opens a user config file, a backup is
        /// made of that config file. This independent backup is later copied to 
        /// the user config location in case a user config file section has been
        /// deleted as a result of using .Net Libraries as the code performing 
        /// the reads/writes.  The backup will allow any deleted sections to be restored.
        /// </summary>
        /// <param name="flavor"></param>
        public UserSettings(int flavor)
        {
            //for version upgrading
            m_flavor = flavor;
            // Runs before the existence check below, so a user.config copied from an earlier
            // version is the one that gets backed up and opened.
            PreVersionCompatible();

            string userAppConfigureFilePath =
                                Path.Combine(((IUserSettingsInternal)this).VeeUserFolderPath(), c_userConfigName);
            string veeAppConfigureFilePath =
                                Application.ExecutablePath + ".config";

            if (File.Exists(userAppConfigureFilePath)) 
            {
                // Recorded so that RestoreBackUpFile can tell whether another writer changed the
                // file before this instance saves.
                m_userFileModifyTime = File.GetLastWriteTime(userAppConfigureFilePath);

                // GetTempFileName creates an empty unique file, which the copy then overwrites
                // with the current user.config.
                m_backUpFilePath = Path.GetTempFileName();
                File.Copy(userAppConfigureFilePath,m_backUpFilePath, true);

                m_backUpFileStream = File.OpenWrite(m_backUpFilePath);
            }
            
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = veeAppConfigureFilePath;
            // The local and roaming user levels point at the same file, so the
            // PerUserRoamingAndLocal open below merges the exe config with this single
            // user.config.
            fileMap.LocalUserConfigFilename = userAppConfigureFilePath;
            fileMap.RoamingUserConfigFilename = userAppConfigureFilePath;

            m_config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.PerUserRoamingAndLocal);
            ConfigurationSectionGroup group = m_config.GetSectionGroup(c_sectionGroupName);
            m_section = (ClientSettingsSection)group.Sections.Get(c_sectionName);
        }

        #region IUserSettings Members

        /// <summary>
        /// The current user's roaming application-data folder, the base for both the current and
        /// the earlier version folders.
        /// </summary>
        public string ApplicationDataPath()
        {
            string path;
            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            return path;
        }

        /// <summary>
        /// Looks for configFileName in the newest version folder not above the current major
        /// version, or returns an empty string. Subfolders of company\product are treated as
        /// version numbers. E.g. folders 7.5, 9.0 and 8.5 are sorted to 9.0, 8.5, 7.5; with a
        /// current major version of 8.5, folder 8.5 is checked first and then 7.5.
        /// </summary>
        private string FindFileInPreVersionDir(string configFileName)
        {
            //for version upgrading
            string veeUserDirName = String.Format(@"{0}\{1}",
                    ProductInfo.ShortCompanyName, ProductInfo.GetProductName(m_flavor));

            string veeUserFolderPath = Path.Combine(ApplicationDataPath(), veeUserDirName);
            DirectoryInfo dirInfo = new DirectoryInfo(veeUserFolderPath);
            if (!dirInfo.Exists)
                return "";

            DirectoryInfo[] veeUserDirArray = dirInfo.GetDirectories();

            // A new NumberFormatInfo has invariant defaults, so '.' parses as the decimal point
            // whatever the user's culture. Every folder name goes through Convert.ToDecimal, so
            // each must be numeric.
            NumberFormatInfo format = new NumberFormatInfo();
            format.CurrencyDecimalSeparator = ".";

            // sort the numbers in direction order.
            if (veeUserDirArray.GetLength(0) > 1)
            {
                // Selection sort in descending order: for each position j, the inner loop finds
                // the largest remaining name and swaps it into j only if it is larger than the
                // name already there.
                for (int j = 0; j < veeUserDirArray.GetLength(0); j++)
                {
                    int currentUserVeeIndex = j + 1;
                    int currentMostPositiveIndex = j;
                    for (; currentUserVeeIndex < veeUserDirArray.GetLength(0); currentUserVeeIndex++)
                    {
                        decimal mostPositiveNumber = Convert.ToDecimal(veeUserDirArray[currentMostPositiveIndex].Name, format);
                        decimal nextNumber = Convert.ToDecimal(veeUserDirArray[currentUserVeeIndex].Name, format);
                        if (mostPositiveNumber.CompareTo(nextNumber) < 0)
                        {
                            currentMostPositiveIndex = currentUserVeeIndex;
                        }
                    }

                    decimal currentIndexNumber = Convert.ToDecimal(veeUserDirArray[j].Name, format);
                    decimal mostPositiveIndexNumber = Convert.ToDecimal(veeUserDirArray[currentMostPositiveIndex].Name, format);
                    if (currentIndexNumber.CompareTo(mostPositiveIndexNumber) < 0)
                    {
                        DirectoryInfo temp;
                        temp = veeUserDirArray[j];
                        veeUserDirArray[j] = veeUserDirArray[currentMostPositiveIndex];
                        veeUserDirArray[currentMostPositiveIndex] = temp;
                    }
                }

                // find the extecnd pre-version file
                foreach (DirectoryInfo dir in veeUserDirArray)
                {
                    // Skips folders numbered above the current major version. The first folder at
                    // or below it that holds the file wins, which after the sort is the newest
                    // such version.
                    if (Convert.ToDecimal(ProductInfo.MajorVersionString, format).CompareTo(Convert.ToDecimal(dir.Name, format)) >= 0)
                    {
                        string tempPath = Path.Combine(Path.Combine(veeUserFolderPath, dir.Name),
                                configFileName);
                        if (File.Exists(tempPath))
                            return tempPath;
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Acts only when this version has no user.config yet. It marks a first launch and copies
        /// user.config from the newest earlier version folder that has one. Unless this version's
        /// VEEHOME environment variable is set, it also copies vee.io the same way when that file
        /// is absent.
        /// </summary>
        public void PreVersionCompatible()
        {
            string userAppConfigureFilePath =
                            Path.Combine(((IUserSettingsInternal)this).VeeUserFolderPath(), c_userConfigName);

            if (!File.Exists(userAppConfigureFilePath))
            {
                m_isFirstTimeLaunching = true;

                string config = FindFileInPreVersionDir(c_userConfigName);
                if (config.Length > 0)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(((IUserSettingsInternal)this).VeeUserFolderPath());
                    // Makes sure the target folder exists before File.Copy, which throws if it
                    // does not.
                    if (!dirInfo.Exists)
                        dirInfo.Create();

                    // Copies without overwrite; the target was just found to be absent.
                    File.Copy(config, userAppConfigureFilePath);
                }

                // for version upgrading, if the current version's VEEHOME exists, there is no need to 
                // continue.
                string veehome = ((IUserSettingsInternal)this).GetCurrentVersionHomeDir();
                if (!String.IsNullOrEmpty(veehome))
                    return;
               

                // Reuses the variable for the vee.io path in the same current-version folder.
                userAppConfigureFilePath = Path.Combine(((IUserSettingsInternal)this).VeeUserFolderPath(), c_veeIO);
                if (!File.Exists(userAppConfigureFilePath))
                {
                    string tempFile = FindFileInPreVersionDir(c_veeIO);
                    if (tempFile.Length > 0)
                    {
                        File.Copy(tempFile, userAppConfigureFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the raw text of the setting's value element, or null when the section has no
        /// setting by that name.
        /// </summary>
        private string Read(string name)
        {
            string result = null;
            SettingElement setting = m_section.Settings.Get(name);
            if (setting != null)
            {
                result = setting.Value.ValueXml.InnerText;
            }
            return result;
        }

        private void Write(string name, string serializedValue)
        {
            Write(name, serializedValue, SettingsSerializeAs.String);
        }

        /// <summary>
        /// Changes only the in-memory section. A new setting gets a fresh value element holding the
        /// text. An existing one keeps its element and serialize mode and has only its text
        /// replaced, so serializeAs takes effect only on creation.
        /// </summary>
        private void Write(string name, string serializedValue, SettingsSerializeAs serializeAs)
        {
            SettingElement setting = m_section.Settings.Get(name);
            if (setting == null)
            {
                setting = new SettingElement(name, serializeAs);
                XmlDocument doc = new XmlDocument();
                XmlElement element = doc.CreateElement("value");
                element.InnerText = serializedValue;
                SettingValueElement valueel = new SettingValueElement();
                valueel.ValueXml = element;
                setting.Value = valueel;
                m_section.Settings.Add(setting);
            }
            else
            {
                setting.Value.ValueXml.InnerText = serializedValue;
            }
        }

        /// <summary>
        /// Unlike the two-argument overload, a missing name is an error here rather than a default.
        /// Once the name exists, the value is converted by that overload.
        /// </summary>
        T IUserSettings.Read<T>(string name)
        {
            if (!((IUserSettings)this).SettingExists(name))
            {
                string message = String.Format(Properties.Resources.UserSettings_SettingDoesntExistExFmt1, name);
                throw new ArgumentException(message, "name");
            }

            return ((IUserSettings)this).Read(name, default(T));
        }

        /// <summary>
        /// The conversion is chosen in this order. A string is returned as is, checked before
        /// IConvertible, which string also implements. Enums go through EnumConverter by name, and
        /// other IConvertible types through Convert.ChangeType with the current culture. Anything
        /// else uses the first TypeConverterAttribute on T. E.g. stored text 12 read as int gives
        /// 12, and a missing setting gives defaultValue.
        /// </summary>
        T IUserSettings.Read<T>(string name, T defaultValue)
        {
            string value = Read(name);
            if (value == null)
            {
                return defaultValue;
            }

            if (typeof(string).Equals(typeof(T)))
            {
                return (T)(object)value;
            }
            else if (typeof(T).IsEnum)
            {
                EnumConverter converter = new EnumConverter(typeof(T));
                return (T)converter.ConvertFromInvariantString(value);
            }
            else if (typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }

            object[] customAttributes = typeof(T).GetCustomAttributes(typeof(TypeConverterAttribute), false);
            if (customAttributes.Length > 0)
            {
                TypeConverterAttribute converterAttribute = (TypeConverterAttribute)customAttributes[0];
                // The converter type named in the attribute is resolved and instantiated through
                // reflection on each call.
                Type converterType = Type.GetType(converterAttribute.ConverterTypeName);
                TypeConverter converter = (TypeConverter)Activator.CreateInstance(converterType);
                return (T)converter.ConvertFromInvariantString(value);
            }

            throw new ArgumentException("Value cannot be converted to generic type T");
        }

        /// <summary>
        /// Mirrors Read&lt;T&gt;: the same order of type checks turns the value into a string that
        /// Read&lt;T&gt; with the same T can parse back. The setting is then created or updated in
        /// memory only.
        /// </summary>
        void IUserSettings.Write<T>(string name, T value)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            string serializedValue = null;
            if (typeof(string).Equals(typeof(T)))
            {
                serializedValue = (string)(object)value;
            }
            else if (typeof(T).IsEnum)
            {
                EnumConverter converter = new EnumConverter(typeof(T));
                serializedValue = converter.ConvertToInvariantString(value);
            }
            else if (typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                // Convert.ChangeType to string uses the current culture, as the matching path in
                // Read<T> does.
                serializedValue = (string)Convert.ChangeType(value, typeof(string));
            }
            else
            {
                object[] customAttributes = typeof(T).GetCustomAttributes(typeof(TypeConverterAttribute), false);
                if (customAttributes.Length > 0)
                {
                    TypeConverterAttribute converterAttribute = (TypeConverterAttribute)customAttributes[0];
                    Type converterType = Type.GetType(converterAttribute.ConverterTypeName);
                    TypeConverter converter = (TypeConverter)Activator.CreateInstance(converterType);
                    serializedValue = converter.ConvertToInvariantString(value);
                }
                else
                {
                    throw new ArgumentException("Value cannot be converted to string");
                }
            }
            Write(name, serializedValue);
        }

        void IUserSettings.Reset()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Holds the per-user mutex across the restore and the save, so that two processes of the
        /// same product version and user do not write user.config at once.
        /// </summary>
        void IUserSettings.Save()
        {
            string userAppConfigureFilePath =
                            Path.Combine(((IUserSettingsInternal)this).VeeUserFolderPath(),c_userConfigName);

            Mutex mutex = null;
            try
            {
                ((IUserSettingsInternal)this).OpenMutexAndWait("userSetting", ref mutex);

                // Must run before m_config.Save. It puts back the construction-time contents if
                // the file changed since, or deletes a first-launch copy, and only then is the
                // section written over it.
                RestoreBackUpFile(userAppConfigureFilePath);
                // Under Mono, a save in Modified mode leaves out the values of settings read from
                // the file, and every save puts each value element back to the value it was read
                // with (none for a setting added since): all is saved, and the values put back.
                SettingElement[] settings = new SettingElement[m_section.Settings.Count];
                m_section.Settings.CopyTo(settings, 0);
                XmlNode[] values = Array.ConvertAll(settings, setting => setting.Value.ValueXml);
                // Full mode writes every setting, and true forces the save even when nothing is
                // marked modified.
                m_config.Save(ConfigurationSaveMode.Full, true);
                for (int i = 0; i < settings.Length; i++)
                    settings[i].Value.ValueXml = values[i];
            }
            catch (ConfigurationErrorsException)
            {
                // The failure is reported to the user as a caution naming the config file instead
                // of being thrown, so a failed save does not stop the caller.
                VeerunNativeMethods.objectAddCautionInfo(m_config.FilePath);
                VeerunNativeMethods.objectAddCautionInfo(""); // no line number
                VeerunNativeMethods.objectReportCaution(Properties.Resources.UserSettings_SaveFailed);
            }
            finally
            {
                ((IUserSettingsInternal)this).SafeReleaseMutex(ref mutex);
            }
        }

        /// <summary>
        /// Judged on the in-memory section, so a name added by Write counts even before Save.
        /// </summary>
        bool IUserSettings.SettingExists(string name)
        {
            return m_section.Settings.Get(name) != null;
        }

        #endregion

        #region IUserSettingsInternal Members

        /// <summary>
        /// Fixed after construction: true only if user.config was absent when PreVersionCompatible
        /// ran.
        /// </summary>
        bool IUserSettingsInternal.IsFirstTimeLaunching
        {
            get 
            {
                return m_isFirstTimeLaunching;
            }
        }

        /// <summary>
        /// Reads the variable named VEEHOME followed by the major version string. It returns null
        /// when the variable is unset, which PreVersionCompatible treats like an empty value.
        /// </summary>
        string IUserSettingsInternal.GetCurrentVersionHomeDir()
        {
            string env = String.Format("VEEHOME{0}", ProductInfo.MajorVersionString);
            return Environment.GetEnvironmentVariable(env);
        }

        /// <summary>
        /// Builds ApplicationData\company\product\major version and creates the folder if missing,
        /// so callers can write into the returned path without checking.
        /// </summary>
        string IUserSettingsInternal.VeeUserFolderPath()
        {
            string veeUserDirName = String.Format(@"{0}\{1}\{2}",
                            ProductInfo.ShortCompanyName, ProductInfo.GetProductName(m_flavor),
                            ProductInfo.MajorVersionString);

            string veeUserFolderPath = Path.Combine(ApplicationDataPath(), veeUserDirName);
            if(!Directory.Exists(veeUserFolderPath))
            {
                Directory.CreateDirectory(veeUserFolderPath);
            }
            return veeUserFolderPath;
        }

        /// <summary>
        /// Sets mutex to a named mutex unique per user, product flavor and major version, and tries
        /// to own it. A missing mutex is created already owned, so no wait follows. If opening is
        /// denied, the current user is granted Modify and Synchronize and the mutex is opened
        /// again. If that is denied too, the method returns and leaves mutex as it was.
        /// </summary>
        void IUserSettingsInternal.OpenMutexAndWait(string mutexString, ref Mutex mutex)
        {
            // The name is the four parts concatenated without separators, e.g. userSetting, then
            // the user name, product name and version.
            string regMutexString = String.Format("{0}{1}{2}{3}",
                            mutexString,
                            Environment.UserName,
                            ProductInfo.GetProductName(m_flavor),
                            ProductInfo.MajorVersionString);

            bool bMutexNameNotExist  = false;
            bool bCurrentUserPrivilegeNotEnough = false;
            bool bCurrentNeedToCreateNewMutext = false;

            // if the mutex was opened successfully, wait on the mutex, if the current user
            // could not have the priority to create the mutex,then
            // update the mutex ,give the current use the priority to create the mutex
            try
            {
                mutex = Mutex.OpenExisting(regMutexString);
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                bMutexNameNotExist = true;
            }
            catch (UnauthorizedAccessException)
            {
                bCurrentUserPrivilegeNotEnough = true;
            }

            if (bMutexNameNotExist)
            {
                bCurrentNeedToCreateNewMutext = true;
                // initiallyOwned is true, so this call both creates and acquires the mutex.
                mutex = new Mutex(true,regMutexString);
            }
            else if (bCurrentUserPrivilegeNotEnough)
            {
                try
                {
                    mutex = Mutex.OpenExisting(regMutexString,
                                             MutexRights.ReadPermissions |
                                             MutexRights.ChangePermissions);

                    MutexSecurity security = mutex.GetAccessControl();


                    // The rule goes to the domain-qualified name of the current user, so the plain
                    // OpenExisting that follows can succeed.
                    string me = Environment.UserDomainName + "\\" + System.Environment.UserName;
                    MutexAccessRule newRule = new MutexAccessRule(me,
                                                           MutexRights.Modify |
                                                             MutexRights.Synchronize,
                                                           AccessControlType.Allow);
                    security.AddAccessRule(newRule);
                    mutex.SetAccessControl(security);

                    mutex = Mutex.OpenExisting(regMutexString);
                }
                catch (UnauthorizedAccessException)
                {
                    //no other method can be tried, but if not release the mutext, will affect the subsequent program
                    //owing to can data between different versions of the user mode
                    return;
                }
            }
            if (!bCurrentNeedToCreateNewMutext)
            {
                try
                {
                    // Waits at most 2000 ms and does not check the result, so the caller goes on
                    // after the timeout whether or not it owns the mutex. SafeReleaseMutex then
                    // swallows the exception ReleaseMutex throws in that case.
                    mutex.WaitOne(2000, false);
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Accepts null, meaning nothing was opened, and ignores any exception from ReleaseMutex,
        /// such as when the thread does not own the mutex.
        /// </summary>
        void IUserSettingsInternal.SafeReleaseMutex(ref System.Threading.Mutex mutex)
        {
            if (mutex == null)
                return;

            try
            {
                mutex.ReleaseMutex();
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Called from Save. It closes the stream held on the backup since construction, copies the
        /// backup over user.config if the file's write time no longer matches the recorded one, and
        /// deletes the backup. While IsFirstTimeLaunching is set, it also deletes user.config
        /// before each save. Any exception is swallowed, so Save still goes on.
        /// </summary>
        private void RestoreBackUpFile(string userAppConfigureFilePath)
        {
            try
            {
                // step 1: replace the origin file with backup file, if any section changed
                // during the process, then replace that section with the new again
                if (File.Exists(m_backUpFilePath))
                {
                    // Closed first so the backup file can be copied and then deleted.
                    m_backUpFileStream.Close();

                    if (!File.GetLastWriteTime(userAppConfigureFilePath).Equals(m_userFileModifyTime))
                    {
                        File.Copy(m_backUpFilePath, userAppConfigureFilePath, true);
                    }

                    File.Delete(m_backUpFilePath);
                }

                // step 2: if this is the first time to launch the new version, delete the user config
                // file copied from the previous version before saving
                if (((IUserSettingsInternal)this).IsFirstTimeLaunching && File.Exists(userAppConfigureFilePath))
                {
                    File.Delete(userAppConfigureFilePath);
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        #endregion

    }
}
