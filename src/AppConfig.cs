using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Sekolah
{
    public class AppConfig
    {
        public const string VIDEO_DEVICE_KEY = "VideoDevice";
        public const string CARD_READER_KEY = "CardReader";
        public const string DATABASE_KEY = "DatabaseConnection";
        
        /// <summary>
        /// Per-user path, so each Windows user keeps separate settings. The user's application data
        /// folder is made if missing, as an empty path would put the file in the working folder.
        /// </summary>
        private static string _appConfigPath = Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
            "Sekolah", "configuration.txt");
        
        private static ExeConfigurationFileMap _configMap = new ExeConfigurationFileMap { ExeConfigFilename = _appConfigPath };
        /// <summary>
        /// Opened once on first use and shared by reads and writes, so saved values are visible
        /// without reopening.
        /// </summary>
        private static Configuration _config = ConfigurationManager.OpenMappedExeConfiguration(_configMap,
            ConfigurationUserLevel.None);
        

        /// <summary>
        /// Reads application setting variable based on the key provided
        /// </summary>
        public static string ReadSetting(string key)
        {
            var settingsCollection = _config.AppSettings.Settings;
            // A missing key and a key with an empty value both throw, so an empty value saved here
            // cannot be read back.
            if (settingsCollection.AllKeys.Contains(key) && !string.IsNullOrEmpty(settingsCollection[key].Value))
            {
                return settingsCollection[key].Value;
            }
            else
            {
                throw new ConfigurationErrorsException("Error reading app settings");
            }
        }

        /// <summary>
        /// Adds or modifies an app settings variable.
        /// </summary>
        public static void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                var settingsCollection = _config.AppSettings.Settings;

                if (settingsCollection[key] == null)
                {
                    settingsCollection.Add(key, value);
                }
                else
                {
                    settingsCollection[key].Value = value;
                }
                _config.Save();
                ConfigurationManager.RefreshSection(_config.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
                // Only configuration errors are rewrapped; other exceptions from saving pass
                // through unchanged.
                throw new ConfigurationErrorsException("Error writing app settings");
            }
        }
    }
}
