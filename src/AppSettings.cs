/*
 * Holds process-wide settings in static members and persists them as key=value lines in a text
 * file beside the executable. Save writes six of them and Load reads the same six back, so Load
 * must run before code reads the values; with no file, the defaults stay. HasAcceptedEula is
 * neither saved nor loaded.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SystemDiagnosticTool
{
    public static class AppSettings
    {
        public static string PingAddress = "8.8.8.8";
        public static string LogSaveDirectory = @"C:\PC_Scans";
        public static bool EnableLogging = true;
        public static int EventLogHours { get; set; } = 24;
        public static bool HasAcceptedEula { get; set; } = false;


        // Cross-drive target directory tracking
        public static string TargetWindowsPath = "D:\\"; // Defaults to D:

        public static bool IsOfflineMode = false;

        /// <summary>
        /// Computed on each access from the application base directory, not the working directory.
        /// </summary>
        private static string ConfigPath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "toolkit_config.txt");
            }
        }

        public static void Save()
        {
            try
            {
                var lines = new[]
                {
                    "PingAddress=" + PingAddress,
                    "LogSaveDirectory=" + LogSaveDirectory,
                    "EnableLogging=" + EnableLogging,
                    "TargetWindowsPath=" + TargetWindowsPath,
                    "IsOfflineMode=" + IsOfflineMode,
                    "EventLogHours=" + EventLogHours // Save user preference
                };
                // Overwrites the whole file; a failure shows a dialog instead of throwing, so
                // callers cannot tell whether the save worked.
                File.WriteAllLines(ConfigPath, lines);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save settings: " + ex.Message, "Settings Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void Load()
        {
            try
            {
                if (!File.Exists(ConfigPath)) return;

                var rawLines = File.ReadAllLines(ConfigPath);
                foreach (var rawLine in rawLines)
                {
                    // A limit of two parts keeps any '=' inside the value, e.g. "PingAddress=a=b"
                    // gives key PingAddress and value "a=b"; a line with no '=' is skipped.
                    var parts = rawLine.Split(new[] { '=' }, 2);
                    if (parts.Length < 2) continue;

                    var key = parts[0].Trim();
                    var value = parts[1].Trim();

                    if (key == "PingAddress") PingAddress = value;
                    if (key == "LogSaveDirectory") LogSaveDirectory = value;
                    // A bad bool or int throws into the empty catch, which ends the loop: keys on
                    // earlier lines are already applied, later ones keep their old values.
                    if (key == "EnableLogging") EnableLogging = bool.Parse(value);
                    if (key == "TargetWindowsPath") TargetWindowsPath = value;
                    if (key == "IsOfflineMode") IsOfflineMode = bool.Parse(value);
                    if (key == "EventLogHours") EventLogHours = int.Parse(value); // Load user preference
                }
            }
            catch { /* Handled safely if parsing fails */ }
        }
    }
}
