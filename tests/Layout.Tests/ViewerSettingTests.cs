/*
 * Points the per-user application data folder at a new empty temporary directory, then checks that
 * ViewerSettingManager's first load gives defaults and writes a config file, and that values saved
 * later come back on reload. The static constructor must set the environment variables before
 * anything builds the settings paths.
 */
using System;
using System.IO;
using Layout.AgentClient;
using Layout.Setting;
using Layout.Utility.Setting;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// The viewer settings that the sign-in window reads and saves (ViewerSettingManager), in a
    /// settings folder of the test's own.
    /// </summary>
    public class ViewerSettingTests
    {
        /// <summary>
        /// A new GUID each run means no settings file exists yet, so the first load has to fall
        /// back to defaults.
        /// </summary>
        private static readonly string SETTINGS_HOME = Path.Combine(Path.GetTempPath(), "viewer-settings-test-" + Guid.NewGuid().ToString("N"));

        static ViewerSettingTests()
        {
            // ApplicationData is read from XDG_CONFIG_HOME under mono (and APPDATA on Windows)
            // before ViewerSettingManager first builds its paths.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SETTINGS_HOME);
            Environment.SetEnvironmentVariable("APPDATA", SETTINGS_HOME);
        }

        [Fact]
        public void FirstStartGivesDefaultsAndWritesTheFileThenSavedValuesComeBack()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // If the redirect failed, the test would read and write the real user's settings, so
            // this is checked first.
            Assert.StartsWith(SETTINGS_HOME, appData);

            ViewerSetting first = ViewerSettingManager.LoadViewerSettingFile();
            Assert.Equal("", first.AccessPoint);
            Assert.Equal(90, first.ExecutionTimeOfRegularRun);
            // Subfolders are searched too, and exactly one config file must exist after the first
            // load.
            Assert.Single(Directory.GetFiles(appData, "*.config", SearchOption.AllDirectories));

            ViewerSetting changed = (ViewerSetting)ViewerSettingManager.GetViewerSettingFile().copyObj();
            changed.AccessPoint = "127.0.0.1:8090";
            changed.AccountName = "admin";
            changed.VAServerProxy = new ProxySetting { Use_Proxy = true, Server = "proxy.local", Port = "3128" };
            ViewerSettingManager.SaveViewerSettingFile(changed);

            ViewerSetting loaded = ViewerSettingManager.LoadViewerSettingFile();
            Assert.Equal("127.0.0.1:8090", loaded.AccessPoint);
            Assert.Equal("admin", loaded.AccountName);
            Assert.True(loaded.VAServerProxy.Use_Proxy);
            Assert.Equal("3128", loaded.VAServerProxy.Port);
            // The reload must also become the instance that GetViewerSettingFile returns.
            Assert.Same(loaded, ViewerSettingManager.GetViewerSettingFile());
        }
    }
}
