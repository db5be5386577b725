/*
 * Shows a settings dialog backed by the shared AppSettings store. On Load it copies each stored
 * value into its control, and Save copies them back, calls AppSettings.Save, and closes the form.
 * The event-log hours combo also saves as soon as its selection changes, apart from the Save
 * button. The fast-startup checkbox starts an elevated cmd that runs powercfg, and the constructor
 * recolors every control after the designer has created them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SystemDiagnosticTool
{
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
            // The theme has to run after InitializeComponent, because it walks this.Controls and
            // that collection is empty until then.
            ApplyMatrixTheme();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            AppSettings.PingAddress = targetIpBox.Text;
            AppSettings.LogSaveDirectory = logFolderBox.Text;
            AppSettings.EnableLogging = loggingCheckbox.Checked;
            AppSettings.IsOfflineMode = offlineCheckbox.Checked;
            AppSettings.TargetWindowsPath = offlineDriveBox.Text;
            // If the combo text is not an integer, for example "abc", the stored hours keep their
            // old value and the rest of the save still goes ahead.
            if (int.TryParse(eventLogTimeCombo.Text, out int eventLogHours))
            {
                AppSettings.EventLogHours = eventLogHours;
            }
            AppSettings.Save();
            this.Close();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            targetIpBox.Text = AppSettings.PingAddress;
            logFolderBox.Text = AppSettings.LogSaveDirectory;
            loggingCheckbox.Checked = AppSettings.EnableLogging;
            offlineCheckbox.Checked = AppSettings.IsOfflineMode;
            offlineDriveBox.Text = AppSettings.TargetWindowsPath;
            eventLogTimeCombo.Text = AppSettings.EventLogHours.ToString();
        }

        private void disableFastStartupCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing runs in offline mode. The Focused check skips changes to Checked that happen
            // while the user is not on the checkbox, such as a change made in code.
            if (AppSettings.IsOfflineMode) return;
            if (disableFastStartupCheck.Focused == false) return;

            // powercfg /h off turns off hibernation, and fast startup depends on it. The /c switch
            // makes cmd exit once the command finishes.
            string argument = disableFastStartupCheck.Checked ? "/c powercfg /h off" : "/c powercfg /h on";

            try
            {
                // The runas verb needs UseShellExecute and raises a UAC prompt. If the user
                // declines, an exception is thrown and the catch below reports it.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = argument,
                    Verb = "runas",
                    UseShellExecute = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not change power state: " + ex.Message);
            }
        }

        private void ApplyMatrixTheme()
        {
            Color matrixBg = Color.FromArgb(17, 30, 46);
            Color matrixContainerBg = Color.FromArgb(28, 43, 62);
            Color matrixGold = Color.FromArgb(229, 169, 60);
            Color matrixText = Color.FromArgb(224, 230, 237);

            this.BackColor = matrixBg;
            this.ForeColor = matrixText;

            foreach (Control c in this.Controls)
            {
                StyleControl(c, matrixBg, matrixContainerBg, matrixGold, matrixText);
            }
        }

        /// <summary>
        /// Recurses into tab pages and any other control that has children. Leaf controls that
        /// match no branch, such as the CheckBox and ComboBox here, get no colors of their own.
        /// </summary>
        private void StyleControl(Control c, Color bg, Color containerBg, Color gold, Color text)
        {
            if (c is Button btn)
            {
                btn.FlatStyle = FlatStyle.Flat;
                btn.BackColor = containerBg;
                btn.ForeColor = gold;
                btn.FlatAppearance.BorderColor = gold;
                btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(40, 60, 85);
                btn.Height = 30;
                // Only fonts smaller than 10pt are replaced, and the replacement is bold. Larger
                // fonts keep their size and style.
                if (btn.Font.Size < 10) btn.Font = new Font(btn.Font.FontFamily, 10, FontStyle.Bold);
            }
            else if (c is TextBox || c is RichTextBox)
            {
                c.BackColor = containerBg;
                c.ForeColor = text;
                if (c.Name == "consoleTextBox" || c.Name == "kbTextBox") c.ForeColor = gold;
            }
            else if (c is Label lbl)
            {
                // The match ignores case, so "Header1" counts. None of label1 to label6 contain
                // "header", so every label on this form gets the text color.
                lbl.ForeColor = lbl.Name.ToLower().Contains("header") ? gold : text;
            }
            else if (c is TabControl tabs)
            {
                tabs.BackColor = bg;
                foreach (TabPage page in tabs.TabPages)
                {
                    page.BackColor = bg;
                    page.ForeColor = text;
                    foreach (Control child in page.Controls) StyleControl(child, bg, containerBg, gold, text);
                }
            }
            else if (c.HasChildren)
            {
                foreach (Control child in c.Controls) StyleControl(child, bg, containerBg, gold, text);
            }
        }

        private void eventLogTimeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Digits are kept before parsing, so "24 hours" gives 24, but "1.5" becomes 15. Text
            // with no digits leaves an empty string, TryParse fails, and nothing is saved.
            if (int.TryParse(new string(eventLogTimeCombo.Text.Where(Char.IsDigit).ToArray()), out int eventLogHours))
            {
                AppSettings.EventLogHours = eventLogHours;
                AppSettings.Save();
            }
        }
    }
}
