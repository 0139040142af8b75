/*
 * Resolves two report-settings files on demand: a shipped default in a config folder next to the
 * calling assembly, and a per-user copy under the local application data folder. Reading User also
 * reads System, and when the user file is missing it seeds that file from the default. Each getter
 * caches its FileInfo but resolves it again on every read while the cached file does not exist.
 * Any exception is logged and replaced by a FileInfo for ".", which a later read tries to resolve
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Logger;
using ContentManager.Configuration;
using ContentManager.Configuration.Properties;

namespace ReportManager
{
    public static class FileSettings
    {

        #region Fields
        /// <summary>
        /// The folder is the location of the assembly returned by GetCallingAssembly when the type
        /// initializes, plus ConfigDirName; global:: is needed because the System property below
        /// hides the System namespace inside this class.
        /// </summary>
        private static readonly DirectoryInfo _DefSettingsDir = new
            DirectoryInfo(global::System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) + "\\" +
                          Settings.Default.ConfigDirName);


        private static FileInfo _User;
        public static FileInfo User
        {
            get
            {
                // A cached file that has since been deleted fails the Exists test, so the path is
                // built again and reseeded from the default.
                if (_User == null || !_User.Exists)
                    try
                    {
                        _User = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                            string.Format("{0}/{1}",Settings.Default.SettingsDirName, Settings.Default.ReportSettingsFile)));
                        // The copy happens only when the user file is absent and a default exists;
                        // the user directory is created first because CopyTo does not create
                        // missing folders, and overwrite is set to true.
                        if (!_User.Exists && System.Exists)
                        {
                            if (!_User.Directory.Exists)
                                _User.Directory.Create();
                            System.CopyTo(_User.FullName, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteEntry(AppConfig.Title, 
                            string.Format("Message:\r\n{0}\r\nStackTrace:\r\n{1}", ex.Message, ex.StackTrace));
                        // The fallback's Exists is false, so the next read runs the resolution
                        // again instead of keeping the failure.
                        _User = new FileInfo(".");
                    }
                return _User;
            }
        }

        private static FileInfo _System;
        public static FileInfo System
        {
            get
            {
                if (_System == null || !_System.Exists)
                    try
                    {
                        // Puts the UI language before the extension, e.g. "a.xml" with language
                        // "de" gives "a.de.xml".
                        string locSettingsFile = Path.GetFileNameWithoutExtension(Settings.Default.DefReportSettingsFile) + "." + 
                            Settings.Default.UILanguage + Path.GetExtension(Settings.Default.DefReportSettingsFile);
                        _System = new FileInfo(_DefSettingsDir + @"\" + locSettingsFile);
                        // With no localized file present, the plain default name is used, whether
                        // or not that file exists.
                        if (!_System.Exists)
                            _System = new FileInfo(_DefSettingsDir + @"\" + Settings.Default.DefReportSettingsFile);
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteEntry(AppConfig.Title, 
                            string.Format("Message:\r\n{0}\r\nStackTrace:\r\n{1}", ex.Message, ex.StackTrace));
                        _System = new FileInfo(".");
                    }
                return _System;
            }
        }
        #endregion //Fields
    }
}
