/*
 * Tests SettingsForm against the real toolkit_config.txt beside the test binaries and the static
 * AppSettings it reads and writes. xUnit runs the constructor before each test: it puts stubs/bin
 * first on PATH and names a state file in POWERCFG_STATE, so the command started by the
 * fast-startup checkbox resolves from stubs/bin and leaves "on" or "off" in that file. Because
 * that command runs in the background, WaitForPowerState polls for its result. Two tests also
 * check that saving happens only through Save and Close or a picked timeframe.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SystemDiagnosticTool
{
    public class SettingsFormTests
    {
        /// <summary>
        /// The same file MainFormTests writes, so its contents carry over between tests.
        /// </summary>
        internal static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "toolkit_config.txt");
        /// <summary>
        /// Resolved four folders up from the test output folder.
        /// </summary>
        private static readonly string StubsBin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin"));
        /// <summary>
        /// Named once when the class is first used and shared by all its tests.
        /// </summary>
        private static readonly string PowerState = Path.Combine(Path.GetTempPath(), "powercfg-state-" + Guid.NewGuid());
        /// <summary>
        /// PATH as it was at class load, so each test rebuilds it instead of prepending stubs/bin
        /// again, and the failure test can drop the stubs.
        /// </summary>
        private static readonly string SystemPath = Environment.GetEnvironmentVariable("PATH");

        public SettingsFormTests()
        {
            Environment.SetEnvironmentVariable("PATH", StubsBin + Path.PathSeparator + SystemPath);
            Environment.SetEnvironmentVariable("POWERCFG_STATE", PowerState);
            // Clears any result left by the previous test.
            File.Delete(PowerState);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static string Saved()
        {
            return File.ReadAllText(ConfigPath);
        }

        private static SettingsForm Open(bool offline)
        {
            // Set before the form is created, so each test chooses the offline state the form
            // starts from.
            AppSettings.IsOfflineMode = offline;
            SettingsForm form = new SettingsForm();
            form.Show();
            return form;
        }

        // A user's click focuses the box, then toggles it; the command runs in the background.
        private static string Click(SettingsForm form, bool focused)
        {
            CheckBox box = Find<CheckBox>(form, "disableFastStartupCheck");
            // Clearing ActiveControl makes the toggle look like a change made by code, which
            // should start no command.
            if (focused) box.Focus(); else form.ActiveControl = null;
            // Toggles rather than sets, so two calls switch the box on and back off.
            return MessageBoxes.Close(() => box.Checked = !box.Checked);
        }

        private static string WaitForPowerState()
        {
            // Up to 100 polls of 100 ms, about ten seconds; the extra pause gives the command time
            // to finish writing.
            for (int i = 0; i < 100 && !File.Exists(PowerState); i++) Thread.Sleep(100);
            Thread.Sleep(100);
            // Null when the file never appeared; deleting it means the next wait sees only the
            // next command's result.
            string state = File.Exists(PowerState) ? File.ReadAllText(PowerState).Trim() : null;
            File.Delete(PowerState);
            return state;
        }

        [Fact]
        public void SaveAndClose_StoresEverySettingForTheNextStart()
        {
            File.WriteAllLines(ConfigPath, new[]
            {
                "PingAddress=127.0.0.2", "LogSaveDirectory=/tmp/scans", "EnableLogging=False",
                "TargetWindowsPath=E:\\", "IsOfflineMode=True", "EventLogHours=72"
            });
            // Loaded by hand because the form is filled from AppSettings, not straight from the
            // file.
            AppSettings.Load();
            SettingsForm form = new SettingsForm();
            form.Show();

            Assert.Equal("127.0.0.2", Find<TextBox>(form, "targetIpBox").Text);
            Assert.Equal("/tmp/scans", Find<TextBox>(form, "logFolderBox").Text);
            Assert.False(Find<CheckBox>(form, "loggingCheckbox").Checked);
            Assert.True(Find<CheckBox>(form, "offlineCheckbox").Checked);
            Assert.Equal("E:\\", Find<TextBox>(form, "offlineDriveBox").Text);
            Assert.Equal("72", Find<ComboBox>(form, "eventLogTimeCombo").Text);
            // The designer code sets neither colour, so these check styling the form applies
            // itself.
            Assert.Equal(Color.FromArgb(17, 30, 46), form.BackColor);
            Assert.Equal(Color.FromArgb(229, 169, 60), Find<Button>(form, "saveBtn").ForeColor);

            Find<TextBox>(form, "targetIpBox").Text = "127.0.0.1";
            Find<TextBox>(form, "logFolderBox").Text = "/var/scans";
            Find<CheckBox>(form, "loggingCheckbox").Checked = true;
            Find<CheckBox>(form, "offlineCheckbox").Checked = false;
            Find<TextBox>(form, "offlineDriveBox").Text = "F:\\";
            // 48 is not one of the listed items, yet typed text is still saved as a number.
            Find<ComboBox>(form, "eventLogTimeCombo").Text = "48";
            Find<Button>(form, "saveBtn").PerformClick();

            Assert.True(form.IsDisposed);
            // Keys come back in the order written above, each line ending in Environment.NewLine,
            // which the trailing empty string supplies for the last.
            Assert.Equal(string.Join(Environment.NewLine, "PingAddress=127.0.0.1", "LogSaveDirectory=/var/scans", "EnableLogging=True",
                                     "TargetWindowsPath=F:\\", "IsOfflineMode=False", "EventLogHours=48", ""), Saved());
            // Clobbering the statics before Load proves the values come from the file, not from
            // memory.
            AppSettings.EventLogHours = 1;
            AppSettings.PingAddress = "";
            AppSettings.Load();
            Assert.Equal(48, AppSettings.EventLogHours);
            Assert.Equal("127.0.0.1", AppSettings.PingAddress);
        }

        [Fact]
        public void EventLogTimeframe_PickedHoursSaveAtOnce_TextWithoutDigitsSavesNothing()
        {
            SettingsForm form = Open(false);
            ComboBox combo = Find<ComboBox>(form, "eventLogTimeCombo");

            // Index 3 is 168; picking it writes the file at once, with no Save click.
            combo.SelectedIndex = 3;
            Assert.Contains("EventLogHours=168", Saved());

            File.Delete(ConfigPath);
            combo.Text = "all";
            // Moving from index 3 to -1 raises SelectedIndexChanged with no item picked and text
            // lacking digits, so the file stays absent and the hours stay 168.
            combo.SelectedIndex = -1;
            Assert.False(File.Exists(ConfigPath));
            Assert.Equal(168, AppSettings.EventLogHours);
            form.Close();
        }

        [Fact]
        public void DisableFastStartup_UserClickTurnsHibernationOffThenOn()
        {
            SettingsForm form = Open(false);

            // The first click checks the box, turning hibernation off; the second unchecks it,
            // turning it on. Null means no box on either.
            Assert.Null(Click(form, true));
            Assert.Equal("off", WaitForPowerState());
            Assert.Null(Click(form, true));
            Assert.Equal("on", WaitForPowerState());
            form.Close();
        }

        [Fact]
        public void DisableFastStartup_NothingRunsOfflineOrOnAChangeByCode()
        {
            SettingsForm offline = Open(true);
            Assert.Null(Click(offline, true));
            offline.Close();
            SettingsForm online = Open(false);
            Assert.Null(Click(online, false));
            online.Close();

            // Two seconds for any started command to have written the state file, which must not
            // exist.
            Thread.Sleep(2000);
            Assert.False(File.Exists(PowerState));
        }

        [Fact]
        public void DisableFastStartup_FailureShowsMessage()
        {
            // PATH without stubs/bin, so the command is looked up on the system PATH alone; where
            // it is missing the form reports the failure with an empty caption.
            Environment.SetEnvironmentVariable("PATH", SystemPath);
            SettingsForm form = Open(false);

            Assert.StartsWith(": Could not change power state: ", Click(form, true));
            form.Close();
        }
    }
}
