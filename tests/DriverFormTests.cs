using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SystemDiagnosticTool
{
    public class DriverFormTests
    {
        // Points the WMI stand-in at a new Win32_PnPEntity table holding these rows.
        internal static void WriteTable(params string[] rows)
        {
            // A new GUID-named folder on each call keeps one test from reading another test's
            // table.
            string folder = Path.Combine(Path.GetTempPath(), "wmi-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "Win32_PnPEntity.tsv"), new[] { "Name\tDeviceID\tPNPClass" }.Concat(rows));
            Environment.SetEnvironmentVariable("WMI_DATA", folder);
        }

        private static DataGridView Grid(Form form)
        {
            // Searching nested controls, and [0] throws when no control named driverGrid exists.
            return (DataGridView)form.Controls.Find("driverGrid", true)[0];
        }

        private static string ClickTriage(DataGridView grid, int row)
        {
            // OnCellContentClick is protected, so it is invoked by reflection to fire the form's
            // handlers as a click on the cell's content would.
            MethodInfo onCellContentClick = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The event names column 2 of the given row; the result is the caption and text of the
            // box the handler showed, or null.
            return MessageBoxes.Close(() => onCellContentClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, row) }));
        }

        [Fact]
        public void DriverList_ShowsDisplayNetMediaAndBluetoothDevices_NativeOnesGreyed()
        {
            // Six devices of classes Display, System, Net, Media, USB and Bluetooth; the check
            // below expects the System and USB ones to be left out, leaving four in table order.
            WriteTable(
                "NVIDIA GeForce RTX 3060\tPCI\\VEN_10DE&DEV_2503\tDisplay",
                "PCI Express Root Port\tPCI\\VEN_8086&DEV_A0BC\tSystem",
                "WAN Miniport (IP)\tSWD\\MSRRAS\\MS_NDISWANIP\tNet",
                "Realtek High Definition Audio\tHDAUDIO\\FUNC_01&VEN_10EC\tMedia",
                "USB Root Hub (USB 3.0)\tUSB\\ROOT_HUB30\tUSB",
                "Intel(R) Wireless Bluetooth(R)\tUSB\\VID_8087&PID_0026\tBluetooth");

            DriverForm form = null;
            // The form is assigned inside the action because Close takes an Action; null means
            // loading showed no error box.
            Assert.Null(MessageBoxes.Close(() => form = new DriverForm()));
            DataGridView grid = Grid(form);

            // Skips the grid's empty new-row placeholder and compares each row as "name|id".
            Assert.Equal(new[]
            {
                "NVIDIA GeForce RTX 3060|PCI\\VEN_10DE&DEV_2503",
                "WAN Miniport (IP)|SWD\\MSRRAS\\MS_NDISWANIP",
                "Realtek High Definition Audio|HDAUDIO\\FUNC_01&VEN_10EC",
                "Intel(R) Wireless Bluetooth(R)|USB\\VID_8087&PID_0026"
            }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                   .Select(r => r.Cells["DeviceName"].Value + "|" + r.Cells["HardwareID"].Value));
            // The display adapter gets a clickable button, while the WAN Miniport in row 1 gets a
            // grey plain text cell instead.
            Assert.IsType<DataGridViewButtonCell>(grid.Rows[0].Cells["TriageAction"]);
            DataGridViewCell native = grid.Rows[1].Cells["TriageAction"];
            Assert.IsType<DataGridViewTextBoxCell>(native);
            Assert.Equal("Native (Do Not Touch)", native.Value);
            Assert.Equal(Color.Gray, native.Style.ForeColor);
            form.Dispose();
        }

        [Fact]
        public void DriverList_WmiFailure_ShowsWmiError()
        {
            Environment.SetEnvironmentVariable("WMI_DATA", Path.Combine(Path.GetTempPath(), "wmi-missing-" + Guid.NewGuid()));

            string shown = MessageBoxes.Close(() => new DriverForm().Dispose());

            // Only the prefix is checked because the exception's own message follows it.
            Assert.StartsWith("WMI Error: Failed to query hardware devices: ", shown);
        }

        [Fact]
        public void TriageSearch_NativeRowDoesNothing_DeviceRowTriesTheBrowser()
        {
            WriteTable("WAN Miniport (IP)\tSWD\\MSRRAS\\MS_NDISWANIP\tNet", "NVIDIA GeForce RTX 3060\tPCI\\VEN_10DE&DEV_2503\tDisplay");
            DriverForm form = new DriverForm();
            form.Show();

            // Row 0 is the WAN Miniport, written first, and clicking its native cell shows
            // nothing.
            Assert.Null(ClickTriage(Grid(form), 0));
            // Debian's Mono can't open a URL by shell execute, so here the try ends in the form's
            // own message; on Windows the browser opens.
            Assert.StartsWith(": Could not open web browser: ", ClickTriage(Grid(form), 1));
            form.Close();
        }
    }
}
