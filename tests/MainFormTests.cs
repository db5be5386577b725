/*
 * Checks the launcher end to end: with a settings file and an empty device table in place,
 * building MainForm must fill every AppSettings value from the file, and clicking its two buttons
 * must leave a visible DriverForm and SettingsForm open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SystemDiagnosticTool
{
    public class MainFormTests
    {
        [Fact]
        public void Start_ReadsSavedSettingsAndOpensDriverAndSettingsWindows()
        {
            // An empty device table, so the DriverForm opened below loads with no devices and no
            // WMI error box.
            DriverFormTests.WriteTable();
            File.WriteAllLines(SettingsFormTests.ConfigPath, new[]
            {
                "PingAddress=127.0.0.1", "LogSaveDirectory=/tmp/scans", "EnableLogging=False",
                "TargetWindowsPath=E:\\", "IsOfflineMode=True", "EventLogHours=72"
            });

            // Constructing the form is enough to load the file, with no further call.
            MainForm main = new MainForm();

            Assert.Equal("127.0.0.1", AppSettings.PingAddress);
            Assert.Equal("/tmp/scans", AppSettings.LogSaveDirectory);
            Assert.False(AppSettings.EnableLogging);
            Assert.Equal("E:\\", AppSettings.TargetWindowsPath);
            Assert.True(AppSettings.IsOfflineMode);
            Assert.Equal(72, AppSettings.EventLogHours);

            main.Show();
            // Only the driver click is wrapped, since DriverForm's loading is where a box could
            // appear; null means none did.
            Assert.Null(MessageBoxes.Close(() => ((Button)main.Controls.Find("driverBtn", true)[0]).PerformClick()));
            ((Button)main.Controls.Find("settingsBtn", true)[0]).PerformClick();
            Form[] opened = Application.OpenForms.Cast<Form>().ToArray();
            Assert.Contains(opened, f => f is DriverForm && f.Visible);
            Assert.Contains(opened, f => f is SettingsForm && f.Visible);
            // Closing every open form, the launcher included, leaves no window behind for the next
            // test.
            foreach (Form form in opened) form.Close();
        }
    }
}
