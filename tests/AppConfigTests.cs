using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace Sekolah
{
    public class AppConfigTests
    {
        /// <summary>
        /// The per-user folder of this run, not made yet, as for a new user.
        /// </summary>
        private static readonly string ConfigFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        static AppConfigTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigFolder);
        }

        /// <summary>
        /// A fresh key for each use, so no test reads a value that another test saved.
        /// </summary>
        private static string FreshKey()
        {
            return "Test" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void SavedSettingIsUpdatedAndReachesTheSettingsFile()
        {
            var key = FreshKey();
            AppConfig.AddUpdateAppSettings(key, "first");
            AppConfig.AddUpdateAppSettings(key, "second");
            Assert.Equal("second", AppConfig.ReadSetting(key));

            // A later run opens the file anew.
            var path = Path.Combine(ConfigFolder, "Sekolah", "configuration.txt");
            var onDisk = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None);
            Assert.Equal("second", onDisk.AppSettings.Settings[key].Value);
        }

        [Fact]
        public void MissingOrEmptySettingThrowsWhenRead()
        {
            var missing = Assert.Throws<ConfigurationErrorsException>(() => AppConfig.ReadSetting(FreshKey()));
            Assert.Equal("Error reading app settings", missing.Message);

            var empty = FreshKey();
            AppConfig.AddUpdateAppSettings(empty, "");
            Assert.Throws<ConfigurationErrorsException>(() => AppConfig.ReadSetting(empty));
        }
    }
}
