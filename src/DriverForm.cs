/*
 * Lists display, network, media and Bluetooth devices from WMI in a grid and lets the user open a
 * web search for a device's driver. The constructor builds the form, then the columns, then the
 * rows, and only then wires the click handler. Rows whose names look built-in get their button
 * cell swapped for a gray text cell, which the click handler ignores. Clicking an active button
 * joins the device name and PNP device ID into an escaped Google query and opens it in the default
 * browser.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;

namespace SystemDiagnosticTool
{
    public class DriverForm : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView driverGrid;

        public DriverForm()
        {
            InitializeComponent();
            // Columns must exist before rows are added, since rows are filled by position and
            // their cells are later looked up by column name.
            SetupGridColumns();
            LoadSystemDrivers();

            driverGrid.CellContentClick += new DataGridViewCellEventHandler(driverGrid_CellContentClick);
        }

        private void SetupGridColumns()
        {
            driverGrid.Columns.Clear();
            driverGrid.Columns.Add("DeviceName", "Device Description");
            driverGrid.Columns[0].Width = 300;

            driverGrid.Columns.Add("HardwareID", "Hardware ID (PNP Device ID)");
            driverGrid.Columns[1].Width = 350;

            DataGridViewButtonColumn buttonCol = new DataGridViewButtonColumn();
            buttonCol.Name = "TriageAction";
            buttonCol.Text = "🔍 Triage Search";
            // Every button shows the column's Text rather than a cell value, so each row can be
            // added with just its two text values.
            buttonCol.UseColumnTextForButtonValue = true;
            driverGrid.Columns.Add(buttonCol);
            driverGrid.Columns[2].Width = 150;
        }

        private void LoadSystemDrivers()
        {
            try
            {
                string query = "SELECT Name, DeviceID FROM Win32_PnPEntity WHERE PNPClass='Display' " +
                               "OR PNPClass='Net' OR PNPClass='Media' OR PNPClass='Bluetooth'";

                using ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                using ManagementObjectCollection results = searcher.Get();

                foreach (ManagementObject device in results)
                {
                    string name = device["Name"]?.ToString() ?? "Unknown Device";
                    string hardwareId = device["DeviceID"]?.ToString() ?? "N/A";
                    // Both properties are already copied into strings, so nothing after this
                    // touches the WMI object.
                    device.Dispose();

                    int rowIdx = driverGrid.Rows.Add(name, hardwareId);

                    // Lowercasing makes the match case-insensitive; e.g. "Microsoft Wi-Fi Direct
                    // Virtual Adapter" matches and gets no search button.
                    string checkName = name.ToLower();
                    if (checkName.Contains("standard") || checkName.Contains("generic") ||
                        checkName.Contains("microsoft") || checkName.Contains("virtual") ||
                        checkName.Contains("wan miniport"))
                    {
                        DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
                        textCell.Value = "Native (Do Not Touch)";

                        // Replacing the cell type is what turns off the action: the click handler
                        // returns early for text cells.
                        driverGrid.Rows[rowIdx].Cells["TriageAction"] = textCell;
                        driverGrid.Rows[rowIdx].Cells["TriageAction"].Style.ForeColor = System.Drawing.Color.Gray;
                        driverGrid.Rows[rowIdx].Cells["TriageAction"].Style.SelectionForeColor = System.Drawing.Color.Gray;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to query hardware devices: " + ex.Message, "WMI Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void driverGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, so header clicks are excluded here.
            if (driverGrid.Columns["TriageAction"] != null && e.ColumnIndex == driverGrid.Columns["TriageAction"].Index && e.RowIndex >= 0)
            {
                if (driverGrid.Rows[e.RowIndex].Cells["TriageAction"] is DataGridViewTextBoxCell) return;

                string deviceName = driverGrid.Rows[e.RowIndex].Cells["DeviceName"].Value?.ToString() ?? "";
                string hardwareId = driverGrid.Rows[e.RowIndex].Cells["HardwareID"].Value?.ToString() ?? "";

                // A null DeviceID was stored as "N/A", which is not empty, so such rows still
                // search; only a missing or empty cell value stops here.
                if (!string.IsNullOrEmpty(hardwareId))
                {
                    // Escaping the combined text keeps spaces, backslashes and ampersands in PNP
                    // IDs from breaking the query; the fixed suffix uses '+' as already-encoded
                    // spaces.
                    string search = Uri.EscapeDataString(deviceName + " " + hardwareId);
                    string url = "https://www.google.com/search?q=" + search + "+official+driver+download";

                    try
                    {
                        // UseShellExecute hands the URL to the shell, which opens it with the
                        // default browser instead of treating it as an executable path.
                        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Could not open web browser: " + ex.Message);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverForm));
            driverGrid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)driverGrid).BeginInit();
            SuspendLayout();
            // 
            // driverGrid
            // 
            driverGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            driverGrid.Dock = DockStyle.Fill;
            driverGrid.Location = new System.Drawing.Point(0, 0);
            driverGrid.Name = "driverGrid";
            driverGrid.RowHeadersWidth = 51;
            driverGrid.Size = new System.Drawing.Size(1124, 517);
            driverGrid.TabIndex = 0;
            // 
            // DriverForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1124, 517);
            Controls.Add(driverGrid);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "DriverForm";
            Text = "DevToolkit - DriverForm";
            ((System.ComponentModel.ISupportInitialize)driverGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
