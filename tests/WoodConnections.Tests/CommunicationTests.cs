using System;
using System.IO;
using System.Resources;
using System.Threading;
using CommonComponents.Configuration;
using CommonControls.Configuration;
using CommunicationComponents;
using CommunicationComponents.Configuration.CommonLicenseSettings;
using WebPages;
using Xunit;

namespace WoodConnections.Tests
{
    public class CommunicationTests
    {
        /// <summary>
        /// Runs the updates check and blocks until it calls back. The result is reported through a
        /// callback, so the check may finish on another thread.
        /// </summary>
        private static bool CheckForUpdates(Settings settings)
        {
            bool? reported = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The result is stored before Set, so once WaitOne returns true the value is
                // visible here.
                UpdatesHelper.CheckIfNewVersionIsAvailable(settings, available => { reported = available; done.Set(); });
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "the updates check did not call back");
            }
            return reported.Value;
        }

        // The settings' own updates address, with its server replaced by the stand-in page.
        private static string OnPage(string address, UpdatesPage page)
        {
            return page.Address + address.Substring(address.IndexOf('/', "http://".Length) + 1);
        }

        [Fact]
        public void UpdatesCheckReportsANewerVersionFromThePageButNotTheSameVersion()
        {
            // Settings.Instance is shared, so UpdatesAddress is put back in finally for the tests
            // that follow.
            Settings settings = Settings.Instance();
            string runningVersion = CommonAppSettings.ParsedVersionString(settings.VersionInfo);
            // The page serves the helper's own resource text, so it is parsed as the real page
            // would be.
            string newVersionPage = new ResourceManager("CommunicationComponents.Properties.Resources", typeof(UpdatesHelper).Assembly).GetString("VersionInfoResource");
            string updatesAddress = settings.UpdatesAddress;
            try
            {
                // A version above the running one must be reported as new.
                using (UpdatesPage page = new UpdatesPage("v99.0 (b0)", newVersionPage, "up to date"))
                {
                    settings.UpdatesAddress = OnPage(updatesAddress, page);
                    Assert.True(CheckForUpdates(settings));
                }
                // The running version itself must not count as new.
                using (UpdatesPage page = new UpdatesPage(runningVersion, newVersionPage, "up to date"))
                {
                    settings.UpdatesAddress = OnPage(updatesAddress, page);
                    Assert.False(CheckForUpdates(settings));
                }
            }
            finally
            {
                settings.UpdatesAddress = updatesAddress;
            }
        }

        [Fact]
        public void SettingsAreWrittenToTheXmlFileAndReadBackWithoutTheDoNotSaveOnes()
        {
            // A folder unique to this run, so the saved file cannot clash with another run or with
            // the user's own settings.
            string home = Path.Combine(Path.GetTempPath(), "wc-settings-" + Guid.NewGuid().ToString("N"));
            string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Mono takes the user's application data folder from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Settings settings = Settings.Instance();
            string updatesAddress = settings.UpdatesAddress;
            try
            {
                settings.ProtMode = ProtectionMode.NetworkMode;
                settings.ServerAddress = "127.0.0.1:6200";
                settings.ShowTipWindow = false;
                settings.UpdatesAddress = "http://127.0.0.1/updates";
                settings.Save();

                string path = AppSettings.GetDefaultConfPath();
                // Shows that the variable took effect before anything is checked in the file.
                Assert.StartsWith(home, path);
                string xml = File.ReadAllText(path);
                Assert.Contains("<appSettings>", xml);
                Assert.DoesNotContain("UpdatesAddress", xml);

                // Values are changed so that Load has to bring the saved ones back.
                settings.ProtMode = ProtectionMode.None;
                settings.ServerAddress = "";
                settings.ShowTipWindow = true;
                settings.Load();

                Assert.Equal(ProtectionMode.NetworkMode, settings.ProtMode);
                Assert.Equal("127.0.0.1:6200", settings.ServerAddress);
                Assert.False(settings.ShowTipWindow);
                // UpdatesAddress is not saved, so after Load it returns to the value it had before
                // the test, not the one set above.
                Assert.Equal(updatesAddress, settings.UpdatesAddress);
            }
            finally
            {
                // Restored before Load, so the shared instance reads the user's own settings
                // again.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
                settings.Load();
                if (Directory.Exists(home))
                    Directory.Delete(home, true);
            }
        }
    }
}
